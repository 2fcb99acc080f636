using Obmeno.Fwk.Data;
using Obmeno.Fwk.Enumerates;

namespace Obmeno.Fwk.Business.Models
{
    /// <summary>
    /// Represents a unit measure model.
    /// </summary>
    public class UmModel : BusinessBaseModel
    {
        /// <summary>
        /// Initializes a new instance of the UmModel class.
        /// </summary>
        /// <param name="row">The data row.</param>
        public UmModel(System.Data.DataRow row)
        {
            // The indexer with ToString turns DBNull into an empty string. A column missing from
            // the row throws ArgumentException.
            UmCode = row["cod_um"].ToString();
            UmType = row["ind_tipo_um"].ToString();
            // CalculateFieldName is stored as text and only turned into the enum when
            // CalculateFieldNameType is read.
            CalculateFieldName = row["des_nome_campo_calc"].ToString();
        }

        /// <summary>
        /// Gets the unit measure code.
        /// </summary>
        public string UmCode { get; }

        /// <summary>
        /// Gets the unit measure type.
        /// </summary>
        public string UmType { get; }

        /// <summary>
        /// Gets the calculate field name.
        /// </summary>
        public string CalculateFieldName { get; }

        /// <summary>
        /// Gets the calculate field name.
        /// </summary>
        public WarehouseUnitMeasureCalculateFieldType CalculateFieldNameType
        {
            get
            {
                // The name is parsed again on every get, with no caching.
                return EnumerateHelper.GetValue<WarehouseUnitMeasureCalculateFieldType>(CalculateFieldName);
            }
        }
    }
}

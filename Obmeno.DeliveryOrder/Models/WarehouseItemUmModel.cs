/*
 * Reads an item's unit-of-measure entry from a data row into get-only properties; the empty
 * constructor leaves them null and false.
 */
using System.Data;

namespace Obmeno.DeliveryOrder.Models
{
    public class WarehouseItemUmModel
    {
        public WarehouseItemUmModel()
        {
        }

        public WarehouseItemUmModel(DataRow row)
        {
            this.ItemCode = row["cod_art"].ToString();
            this.UmCode = row["cod_um"].ToString();
            this.CalculateField = row["des_nome_campo_calc"].ToString();
            // A DBNull flag throws instead of reading as false.
            this.IsDefault = System.Convert.ToBoolean(row["flg_default"]);
        }

        public string ItemCode { get; }
        public string UmCode { get; }
        public string CalculateField { get; }
        public bool IsDefault { get; }
    }
}

using System.Data;

using Obmeno.Fwk.Data;

namespace Obmeno.Fwk.Business.Models
{
    /// <summary>
    /// Represents a system indicator.
    /// </summary>
    public class SystemIndicatorModel
    {
        /// <summary>
        /// Initializes a new instance of the SystemIndicatorModel class.
        /// </summary>
        public SystemIndicatorModel()
        {
            // This class has no IsEmpty. A default instance has empty strings, IsDefault false and
            // Order 0.
            Code = string.Empty;
            Description = string.Empty;
        }

        /// <summary>
        /// Initializes a new instance of the SystemIndicatorModel class.
        /// </summary>
        /// <param name="row">The data row.</param>
        public SystemIndicatorModel(DataRow row)
        {
            // All values are get-only, so they are set only here from the row and cannot change
            // afterwards.
            Code = row.GetFieldValue<string>("cod_valore");
            Description = row.GetFieldValue<string>("des_indicatore");
            IsDefault = row.GetFieldValue<bool>("flg_default");
            // num_ordine holds the sort position of the indicator.
            Order = row.GetFieldValue<int>("num_ordine");
        }

        /// <summary>
        /// Gets the code.
        /// </summary>
        public string Code { get; }

        /// <summary>
        /// Gets the description.
        /// </summary>
        public string Description { get; }

        /// <summary>
        /// Gets if the item is the standard value.
        /// </summary>
        public bool IsDefault { get; }

        /// <summary>
        /// Gets the order.
        /// </summary>
        public int Order { get; }
    }
}

using System;

using Obmeno.Fwk.Data;

namespace Obmeno.Fwk.Business.Models
{
    /// <summary>
    /// Represents a warehouse.
    /// </summary>
    public class WarehouseModel
    {
        /// <summary>
        /// Initializes a new instance of the WarehouseModel class.
        /// Empty model.
        /// </summary>
        public WarehouseModel()
        {
            // This class does not derive from BusinessBaseModel and declares its own get-only
            // IsEmpty. That flag can only be set by these constructors.
            Code = string.Empty;
            Description = string.Empty;
            IsEmpty = true;
        }

        /// <summary>
        /// Initializes a new instance of the WarehouseModel class.
        /// </summary>
        /// <param name="row">The data row.</param>
        public WarehouseModel(System.Data.DataRow row)
        {
            // The row must carry cod_dep and des_dep.
            Code = row.GetFieldValue<string>("cod_dep");
            Description = row.GetFieldValue<string>("des_dep");
            IsEmpty = false;
        }

        /// <summary>
        /// Return an empty model.
        /// </summary>
        public static WarehouseModel Empty
        {
            get
            {
                // Each get returns a new empty warehouse, so test IsEmpty and don't compare
                // references.
                return new WarehouseModel();
            }
        }

        /// <summary>
        /// Gets if this is an empty model.
        /// </summary>
        public bool IsEmpty { get; }

        /// <summary>
        /// Gets or sets the warehouse code.
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets the warehouse description.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets the color initial letters.
        /// </summary>
        public string InitialLetters
        {
            get
            {
                // Null or empty Description shows "-".
                if (string.IsNullOrEmpty(Description))
                {
                    return "-";
                }

                // "Central" gives "CE", "B" gives "B", and "Main North Depot" gives "MN", the
                // first letter of each of the first two words.
                string[] words = Description.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                {
                    return "-";
                }
                else if (words.Length == 1)
                {
                    if (words[0].Length < 2)
                    {
                        return words[0].ToUpperInvariant();
                    }
                    else
                    {
                        return words[0].Substring(0, 2).ToUpperInvariant();
                    }
                }
                else
                {
                    return $"{words[0].Substring(0, 1).ToUpperInvariant()}{words[1].Substring(0, 1).ToUpperInvariant()}";
                }
            }
        }
    }
}

using System;

using Obmeno.Fwk.Data;

namespace Obmeno.Fwk.Business.Models
{
    /// <summary>
    /// Represents the table mag_item_um.
    /// </summary>
    public class WarehouseItemUmModel : BusinessBaseModel
    {
        /// <summary>
        /// Initializes a new instance of the WarehouseItemUmModel class.
        /// If is empty.
        /// </summary>
        public WarehouseItemUmModel() : base()
        {
            // All properties are get-only and only IsEmpty is set, so every code of the empty
            // model stays null.
            IsEmpty = true;
        }

        /// <summary>
        /// Initializes a new instance of the WarehouseItemUmModel class.
        /// </summary>
        /// <param name="umCode">The unit code.</param>
        public WarehouseItemUmModel(string umCode) : base()
        {
            // Only UmCode is set. ItemCode and CalculateField stay null and IsDefault stays false.
            // None of them can be set after construction.
            UmCode = umCode;
        }

        /// <summary>
        /// Initializes a new instance of the WarehouseItemUmModel class.
        /// </summary>
        /// <param name="row">The data row.</param>
        public WarehouseItemUmModel(System.Data.DataRow row)
        {
            ItemCode = row.GetFieldValue<string>("cod_art");
            UmCode = row.GetFieldValue<string>("cod_um");
            CalculateField = row.GetFieldValue<string>("des_nome_campo_calc");
            // flg_default marks the standard unit for the item.
            IsDefault = row.GetFieldValue<bool>("flg_default");
            IsEmpty = false;
        }

        /// <summary>
        /// Return an empty model.
        /// </summary>
        public static WarehouseItemUmModel Empty
        {
            get
            {
                // Each get returns a new instance.
                return new WarehouseItemUmModel();
            }
        }

        /// <summary>
        /// Gets the warehouse item code.
        /// </summary>
        public string ItemCode { get; }

        /// <summary>
        /// Gets the unit measure code.
        /// </summary>
        public string UmCode { get; }

        /// <summary>
        /// Gets the calculate field.
        /// </summary>
        public string CalculateField { get; }

        /// <summary>
        /// Gets if the unit measure is the standard one.
        /// </summary>
        public bool IsDefault { get; }

        /// <summary>
        /// Gets the color initial letters.
        /// </summary>
        public string InitialLetters
        {
            get
            {
                // Initials come from the unit code. Null or empty shows "-".
                if (string.IsNullOrEmpty(UmCode))
                {
                    return "-";
                }

                // "kg" gives "KG", "m" gives "M", and a two-word code such as "box large" gives
                // "BL". Codes are upper-cased with the invariant culture.
                string[] words = UmCode.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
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

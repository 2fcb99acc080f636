using System;

using Obmeno.Fwk.Data;

namespace Obmeno.Fwk.Business.Models
{
    /// <summary>
    /// Represents an item.
    /// </summary>
    public class WarehouseItemModel : BusinessBaseModel
    {
        /// <summary>
        /// Initializes a new instance of the WarehouseItemModel class.
        /// If is empty.
        /// </summary>
        public WarehouseItemModel() : base()
        {
            // The empty item has empty strings for code, description and unit. SalesVatCode and
            // PurchaseVatCode stay null.
            ItemCode = string.Empty;
            ItemDescription = string.Empty;
            UmCode = string.Empty;
            IsEmpty = true;
        }

        /// <summary>
        /// Initializes a new instance of the WarehouseItemModel class.
        /// </summary>
        /// <param name="code">The item code.</param>
        /// <param name="description">The item description.</param>
        /// <param name="umCode">The item um code.</param>
        public WarehouseItemModel(string code, string description, string umCode) : base()
        {
            // VAT codes are not passed here and stay null. Only the data row constructor fills
            // them.
            ItemCode = code;
            ItemDescription = description;
            UmCode = umCode;
            IsEmpty = false;
        }

        /// <summary>
        /// Initializes a new instance of the WarehouseItemModel class.
        /// </summary>
        /// <param name="row">The data row.</param>
        public WarehouseItemModel(System.Data.DataRow row)
        {
            // The row must carry cod_art, des_art, cod_um, cod_iva_vnd and cod_iva_acq.
            ItemCode = row.GetFieldValue<string>("cod_art");
            ItemDescription = row.GetFieldValue<string>("des_art");
            UmCode = row.GetFieldValue<string>("cod_um");
            SalesVatCode = row.GetFieldValue<string>("cod_iva_vnd");
            PurchaseVatCode = row.GetFieldValue<string>("cod_iva_acq");
            IsEmpty = false;
        }

        /// <summary>
        /// Gets or sets the warehouse item code.
        /// </summary>
        public string ItemCode { get; set; }

        /// <summary>
        /// Gets or sets the warehouse item description.
        /// </summary>
        public string ItemDescription { get; set; }

        /// <summary>
        /// Gets or sets the warehouse item unit.
        /// </summary>
        public string UmCode { get; set; }

        /// <summary>
        /// Gets or sets the sales vat code.
        /// </summary>
        public string SalesVatCode { get; set; }

        /// <summary>
        /// Gets or sets the purchase vat code.
        /// </summary>
        public string PurchaseVatCode { get; set; }

        /// <summary>
        /// Gets the color initial letters.
        /// </summary>
        public string InitialLetters
        {
            get
            {
                // Initials come from ItemDescription. Null or empty shows "-".
                if (string.IsNullOrEmpty(ItemDescription))
                {
                    return "-";
                }

                // "Flour" gives "FL", "X" gives "X", and "Extra Virgin Oil" gives "EV", the first
                // letter of each of the first two words.
                string[] words = ItemDescription.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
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


        /// <summary>
        /// Return an empty model.
        /// </summary>
        public static WarehouseItemModel Empty
        {
            get
            {
                // Each get returns a new empty item, so changes made to it never reach another
                // caller.
                return new WarehouseItemModel();
            }
        }
    }
}

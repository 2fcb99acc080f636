using System;

using Obmeno.Fwk.Data;

namespace Obmeno.Fwk.Business.Models
{
    /// <summary>
    /// Represents a pricelist model.
    /// </summary>
    public class PriceListModel : BusinessBaseModel
    {
        /// <summary>
        /// Initializes a new instance of the PriceListModel class.
        /// If is empty.
        /// </summary>
        public PriceListModel() : base()
        {
            // The empty price list has empty strings for Code and Description. CurrencyCode stays
            // null and IsVatIncluded stays false.
            Code = string.Empty;
            Description = string.Empty;
            IsEmpty = true;
        }

        /// <summary>
        /// Initializes a new instance of the PriceListModel class.
        /// </summary>
        /// <param name="code">The pricelist code.</param>
        /// <param name="description">The pricelist description.</param>
        public PriceListModel(string code, string description) : base()
        {
            // Only code and description are set here. CurrencyCode is left null and IsVatIncluded
            // false, which is only filled from a data row.
            Code = code;
            Description = description;
            IsEmpty = false;
        }

        /// <summary>
        /// Initializes a new instance of the PriceListModel class.
        /// </summary>
        /// <param name="row">The data row.</param>
        public PriceListModel(System.Data.DataRow row)
        {
            Code = row.GetFieldValue<string>("cod_listino");
            Description = row.GetFieldValue<string>("des_listino");
            CurrencyCode = row.GetFieldValue<string>("cod_valuta");
            IsVatIncluded = row.GetFieldValue<bool>("flg_iva_compresa");
            IsEmpty = false;
        }

        /// <summary>
        /// Gets or sets the pricelist code.
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets the pricelist description.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the currency code.
        /// </summary>
        public string CurrencyCode { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the prices are VAT included.
        /// </summary>
        public bool IsVatIncluded { get; set; }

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

                // One word gives its first two letters, e.g. "Retail" gives "RE" and "A" gives
                // "A". Two or more words give the first letter of each of the first two words,
                // e.g. "Wholesale Winter Promo" gives "WW".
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

        /// <summary>
        /// Return an empty model.
        /// </summary>
        public static PriceListModel Empty
        {
            get
            {
                // Each get returns a new empty instance.
                return new PriceListModel();
            }
        }
    }
}

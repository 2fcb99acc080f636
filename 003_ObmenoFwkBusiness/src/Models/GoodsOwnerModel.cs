using System;
using System.Data;

using Obmeno.Fwk.Data;

namespace Obmeno.Fwk.Business.Models
{
    /// <summary>
    /// Goods owner read from a row; the empty form has blank code and description.
    /// </summary>
    public class GoodsOwnerModel : BusinessBaseModel
    {
        public GoodsOwnerModel()
        {
            GoodsOwnerCode = string.Empty;
            GoodsOwnerDescription = string.Empty;

            IsEmpty = true;
        }

        public GoodsOwnerModel(DataRow row)
        {
            if (row == null)
            {
                throw new ArgumentNullException(nameof(row));
            }

            // Reads the owner code and company name columns; a missing column depends on
            // GetFieldValue.
            GoodsOwnerCode = row.GetFieldValue<string>("cod_anagrafica");
            GoodsOwnerDescription = row.GetFieldValue<string>("des_ragione_sociale");

            IsEmpty = false;
        }

        public static GoodsOwnerModel Empty => new();

        public string GoodsOwnerCode { get; set; }
        public string GoodsOwnerDescription { get; set; }

        /// <summary>
        /// Initials like the other models: "Blue Sky Ltd" gives "BS", "Blue" gives "BL".
        /// </summary>
        public string InitialLetters
        {
            get
            {
                if (string.IsNullOrEmpty(GoodsOwnerDescription))
                {
                    return "-";
                }

                // Double spaces produce an empty second word and Substring throws.
                string[] s = GoodsOwnerDescription.Trim().Split(' ');
                if (s.Length == 0)
                {
                    return "-";
                }

                if (s.Length == 1)
                {
                    // Uses the untrimmed description length, so surrounding spaces affect the
                    // result.
                    if (GoodsOwnerDescription.Length < 2)
                    {
                        return GoodsOwnerDescription.ToUpperInvariant();
                    }
                    return GoodsOwnerDescription.Substring(0, 2).ToUpperInvariant();
                }

                return s[0].Substring(0, 1).ToUpperInvariant() + s[1].Substring(0, 1).ToUpperInvariant();
            }
        }
    }
}

/*
 * Goods owner code and description read from a data row. It also provides an empty placeholder and
 * an initials badge built from the description.
 */
using System;
using System.Data;

using Obmeno.Fwk.Data;

namespace Obmeno.Fwk.Business.Models
{
    public class GoodsOwnerModel : BusinessBaseModel
    {
        public GoodsOwnerModel()
        {
            GoodsOwnerCode = string.Empty;
            GoodsOwnerDescription = string.Empty;

            IsEmpty = true;
        }

        /// <summary>
        /// A null row throws ArgumentNullException. The description comes from the same
        /// des_ragione_sociale column that CustomerModel reads.
        /// </summary>
        public GoodsOwnerModel(DataRow row)
        {
            if (row == null)
            {
                throw new ArgumentNullException(nameof(row));
            }

            GoodsOwnerCode = row.GetFieldValue<string>("cod_anagrafica");
            GoodsOwnerDescription = row.GetFieldValue<string>("des_ragione_sociale");

            IsEmpty = false;
        }

        /// <summary>
        /// Returns a new empty instance on each access.
        /// </summary>
        public static GoodsOwnerModel Empty => new();

        public string GoodsOwnerCode { get; set; }
        public string GoodsOwnerDescription { get; set; }

        /// <summary>
        /// Takes the initials of the first two words or the first two letters of a single word,
        /// upper-cased. "Global Foods Spa" gives "GF", "Go" gives "GO", and a blank description
        /// gives "-".
        /// </summary>
        public string InitialLetters
        {
            get
            {
                if (string.IsNullOrEmpty(GoodsOwnerDescription))
                {
                    return "-";
                }

                string[] words = GoodsOwnerDescription.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                {
                    return "-";
                }

                if (words.Length == 1)
                {
                    if (words[0].Length < 2)
                    {
                        return words[0].ToUpperInvariant();
                    }
                    return words[0].Substring(0, 2).ToUpperInvariant();
                }

                return words[0].Substring(0, 1).ToUpperInvariant() + words[1].Substring(0, 1).ToUpperInvariant();
            }
        }
    }
}

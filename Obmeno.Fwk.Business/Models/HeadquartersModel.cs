/*
 * Headquarters data read from a data row: code, type, optional number, description and address. It
 * also provides an empty placeholder and an initials badge taken from the description.
 */
using System;
using System.Data;

using Obmeno.Fwk.Data;

namespace Obmeno.Fwk.Business.Models
{
    public class HeadquartersModel : BusinessBaseModel
    {
        /// <summary>
        /// Description and address are not assigned here, so they stay null and InitialLetters
        /// returns "-".
        /// </summary>
        public HeadquartersModel()
        {
            HeadquartersCode = string.Empty;
            HeadquartersType = string.Empty;
            HeadquartersNumber = null;
            IsEmpty = true;
        }

        public HeadquartersModel(DataRow row)
        {
            if (row == null)
            {
                throw new ArgumentNullException(nameof(row));
            }

            HeadquartersCode = row.GetFieldValue<string>("cod_clifor_sede");
            HeadquartersType = row.GetFieldValue<string>("ind_sede");
            // Read as int? to match the nullable property, which the parameterless constructor
            // sets to null.
            HeadquartersNumber = row.GetFieldValue<int?>("cdn_sede");
            HeadquartersDescription = row.GetFieldValue<string>("des_sede");
            HeadquartersAddresse = row.GetFieldValue<string>("des_indir");

            IsEmpty = false;
        }

        /// <summary>
        /// Each access builds a new empty instance.
        /// </summary>
        public static HeadquartersModel Empty => new();

        public string HeadquartersCode { get; set; }
        public string HeadquartersType { get; set; }
        public int? HeadquartersNumber { get; set; }

        public string HeadquartersDescription { get; set; }

        public string HeadquartersAddresse { get; set; }

        /// <summary>
        /// Takes the initials of the first two space-separated words of the description, or the
        /// first two letters of a single word. "Main Office" gives "MO", "HQ" gives "HQ", and "A"
        /// gives "A".
        /// </summary>
        public string InitialLetters
        {
            get
            {
                if (string.IsNullOrEmpty(HeadquartersDescription))
                {
                    return "-";
                }

                string[] words = HeadquartersDescription.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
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

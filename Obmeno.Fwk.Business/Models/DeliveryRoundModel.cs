/*
 * Delivery round code and description. An instance can be built empty, from explicit values or
 * from a data row, and has an initials badge taken from the description.
 */
using System;
using System.Data;

using Obmeno.Fwk.Data;

namespace Obmeno.Fwk.Business.Models
{
    public class DeliveryRoundModel : BusinessBaseModel
    {
        public DeliveryRoundModel()
        {
            Code = string.Empty;
            Description = string.Empty;

            IsEmpty = true;
        }

        /// <summary>
        /// Marks the instance as not empty even when the given code is blank.
        /// </summary>
        public DeliveryRoundModel(string code, string description)
        {
            Code = code;
            Description = description;

            IsEmpty = false;
        }

        public DeliveryRoundModel(DataRow row)
        {

            Code = row.GetFieldValue<string>("cod_giro");
            Description = row.GetFieldValue<string>("des_giro");

            IsEmpty = false;
        }

        public string Code { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// Takes the first letter of each of the first two space-separated words, or the first two
        /// letters of a single word, upper-cased invariantly. "North Route" gives "NR" and "Zone"
        /// gives "ZO". A blank description gives "-".
        /// </summary>
        public string InitialLetters
        {
            get
            {
                if (string.IsNullOrEmpty(Description))
                {
                    return "-";
                }

                string[] words = Description.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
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

        /// <summary>
        /// A fresh empty instance on each read.
        /// </summary>
        public static DeliveryRoundModel Empty => new();

    }
}

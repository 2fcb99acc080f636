/*
 * Customer data read from a data row by fixed column names. It also provides an empty placeholder
 * instance and a two-letter badge derived from the description.
 */
using System;
using System.Data;

using Obmeno.Fwk.Data;

namespace Obmeno.Fwk.Business.Models
{
    public class CustomerModel : BusinessBaseModel
    {
        /// <summary>
        /// Pricelist, agent and delivery round codes are not assigned here, so they stay null.
        /// </summary>
        public CustomerModel()
        {
            CustomerIndicator = string.Empty;

            CustomerCode = string.Empty;
            CustomerDescription = string.Empty;

            IsEmpty = true;
        }

        /// <summary>
        /// A null row throws ArgumentNullException before any column is read.
        /// </summary>
        public CustomerModel(DataRow row)
        {
            if (row == null)
            {
                throw new ArgumentNullException(nameof(row));
            }

            CustomerIndicator = row.GetFieldValue<string>("ind_clifor");
            CustomerCode = row.GetFieldValue<string>("cod_clifor");
            CustomerDescription = row.GetFieldValue<string>("des_ragione_sociale");
            PricelistCode = row.GetFieldValue<string>("cod_listino");
            AgentCode = row.GetFieldValue<string>("cod_agente");
            DeliveryRoundCode = row.GetFieldValue<string>("cod_giro");

            IsEmpty = false;
        }

        /// <summary>
        /// Builds a new empty instance on each access, so changes to one do not affect another.
        /// </summary>
        public static CustomerModel Empty => new();

        public string CustomerIndicator { get; set; }
        public string CustomerCode { get; set; }
        public string CustomerDescription { get; set; }
        public string PricelistCode { get; set; }
        public string AgentCode { get; set; }
        public string DeliveryRoundCode { get; set; }

        /// <summary>
        /// Splits the trimmed description on spaces only. "Acme Trading Srl" gives "AT", "Acme"
        /// gives "AC", "X" gives "X", and a null, empty or all-space description gives "-". Tabs
        /// are not separators, so a tab-joined name counts as one word.
        /// </summary>
        public string InitialLetters
        {
            get
            {
                if (string.IsNullOrEmpty(CustomerDescription))
                {
                    return "-";
                }

                string[] words = CustomerDescription.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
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

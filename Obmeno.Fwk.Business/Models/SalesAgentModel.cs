using System;

using Obmeno.Fwk.Data;

namespace Obmeno.Fwk.Business.Models
{
    /// <summary>
    /// Represents a sales agent model.
    /// </summary>
    public class SalesAgentModel : BusinessBaseModel
    {
        /// <summary>
        /// Initializes a new instance of the SalesAgentModel class.
        /// If is empty.
        /// </summary>
        public SalesAgentModel() : base()
        {
            // The empty agent has empty strings for Code and Description, so the initials show
            // "-".
            Code = string.Empty;
            Description = string.Empty;
            IsEmpty = true;
        }

        /// <summary>
        /// Initializes a new instance of the SalesAgentModel class.
        /// </summary>
        /// <param name="code">The sales agent code.</param>
        /// <param name="description">The sales agent description.</param>
        public SalesAgentModel(string code, string description) : base()
        {
            // The values are stored as given. A null description is allowed and shows "-" as
            // initials.
            Code = code;
            Description = description;
            IsEmpty = false;
        }

        /// <summary>
        /// Initializes a new instance of the SalesAgentModel class.
        /// </summary>
        /// <param name="row">The data row.</param>
        public SalesAgentModel(System.Data.DataRow row)
        {
            // Only code and description are read from the row.
            Code = row.GetFieldValue<string>("cod_agente");
            Description = row.GetFieldValue<string>("des_agente");

            IsEmpty = false;
        }

        /// <summary>
        /// Gets or sets the sales agent code.
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets the sales agent description.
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

                // Initials come from the description split on spaces. "Rossi" gives "RO", "J"
                // gives "J", and "North Area Team" gives "NA", the first letter of each of the
                // first two words.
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
        public static SalesAgentModel Empty
        {
            get
            {
                // Each get returns a new instance, so edits to one empty agent never reach
                // another.
                return new SalesAgentModel();
            }
        }
    }
}

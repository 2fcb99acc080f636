/*
 * Code and description pair for an average-weight mode. The code is the text GetDescription
 * returns for the mode, and the parameterless constructor leaves both properties empty.
 */
using Obmeno.Fwk.Enumerates;

namespace Obmeno.Fwk.Business.Models
{
    public class AverageWeightModel
    {
        public AverageWeightModel()
        {
            Code = string.Empty;
            Description = string.Empty;
        }

        public AverageWeightModel(AverageWeightModeType mode, string description)
        {
            Code = mode.GetDescription();
            Description = description;
        }

        public string Code { get; set; }
        public string Description { get; set; }

    }
}

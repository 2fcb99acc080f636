/*
 * Maps average-weight modes to two-letter codes; GetDescription reads only member attributes,
 * never the enum-level Description.
 */
using System.ComponentModel;

namespace Obmeno.Fwk.Enumerates
{
    [Description("ind_tipo_pesomedio")]
    public enum AverageWeightModeType
    {
        [Description("NS")]
        Nothing = 0,

        [Description("PZ")]
        ByPieces = 1,

        [Description("CL")]
        ByParcel = 2,

        [Description("PL")]
        ByPallets = 3,
    }
}

/*
 * Text-matching modes coded "S" and "C"; a blank code given to GetValue returns StartWith.
 */
using System.ComponentModel;

namespace Obmeno.Fwk.Enumerates
{
    [Description("ind_textfilter_mode")]
    public enum TextFilterModeType
    {
        [Description("S")]
        StartWith = 0,

        [Description("C")]
        Contains = 1,
    }
}

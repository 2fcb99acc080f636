using System.ComponentModel;

namespace Obmeno.Fwk.Enumerates
{
    [Description("ind_textfilter_mode")]
    public enum TextFilterModeType
    {
        /// <summary>
        /// When two members share a code, a lookup returns the one with the lower value.
        /// </summary>
        [Description("S")]
        StartWith = 0,

        [Description("S")]
        Contains = 1,
    }
}

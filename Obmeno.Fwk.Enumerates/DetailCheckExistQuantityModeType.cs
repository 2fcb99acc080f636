/*
 * Each mode's digit code equals its value, so both "2" and 2 resolve to NotBlocking.
 */
using System.ComponentModel;

namespace Obmeno.Fwk.Enumerates
{ 
    [Description("ind_ctr_esist_disp_evas")]
    public enum DetailCheckExistQuantityModeType
    {
        [Description("0")]
        None = 0,

        [Description("1")]
        Blocking = 1,

        [Description("2")]
        NotBlocking = 2
    }
}

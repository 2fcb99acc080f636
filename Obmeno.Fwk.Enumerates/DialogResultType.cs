/*
 * Lists dialog results with English codes; None is 4, not 0, so a failed GetValue returns Ok.
 */
using System.ComponentModel;

namespace Obmeno.Fwk.Enumerates
{ 
    public enum DialogResultType
    {
        [Description("OK")]
        Ok = 0,

        [Description("Cancel")]
        Cancel = 1,

        [Description("Yes")]
        Yes = 2,

        [Description("No")]
        No = 3,
        
        [Description("None")]
        None = 4
    }
}

/*
 * Pairs each configuration mode with a text code for GetDescription and GetValue; the digit in
 * each code is always the value plus one.
 */
using System.ComponentModel;

namespace Obmeno.Fwk.Enumerates
{ 
    public enum AppConfigModeType
    {
        [Description("MODE1")]
        ByCustomer = 0,
        
        [Description("MODE2")]
        ByItem = 1,
        
        [Description("MODE3")]
        CustomerAndItem = 2,

        [Description("MODE4")]
        ByCustomerScaffold = 3,

        [Description("MODE5")]
        ByItemScaffold = 4,
        
        [Description("MODE6")]
        CustomerAndItemScaffold = 5
    }
}

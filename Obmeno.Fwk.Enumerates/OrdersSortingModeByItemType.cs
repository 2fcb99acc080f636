/*
 * Shares letters with the customer-side sort enum but not their meanings: here "C" and "D" mean
 * code and description, and "O" is 4, not 2.
 */
using System.ComponentModel;

namespace Obmeno.Fwk.Enumerates
{
    [Description("ind_sortingordimp_byitem")]
    public enum OrdersSortingModeByItemType
    {
        [Description("C")]
        ByItemCode = 0,

        [Description("D")]
        ByItemDescription = 1,

        [Description("Q")]
        ByOrderQuantity = 2,

        [Description("P")]
        ByDeliveryQuantity = 3,

        [Description("O")]
        ByOrderNumber = 4,

        [Description("S")]
        ByShelfOrder = 5
    }
}

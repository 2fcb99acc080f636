/*
 * Customer-side order sort modes coded by letter; the codes follow no value order, so "O" gives
 * ByOrderNumber at 2.
 */
using System.ComponentModel;

namespace Obmeno.Fwk.Enumerates
{
    [Description("ind_sortingordimp_bycustomer")]
    public enum OrdersSortingModeByCustomerType
    {
        [Description("C")]
        ByCustomer = 0,

        [Description("D")]
        ByPlace = 1,

        [Description("O")]
        ByOrderNumber = 2,

        [Description("Q")]
        ByOrderQuantity = 3,

        [Description("P")]
        ByDeliveryQuantity = 4,
    }
}

using Obmeno.DeliveryOrder.Models.Item;
using Obmeno.Fwk.Enumerates;

namespace Obmeno.DeliveryOrder.ViewModels.Item
{
    /// <summary>
    /// Settings of the orders list of one item: which orders are shown and how they are sorted.
    /// The caller reads the choice through GetFilterParams when the page disappears.
    /// </summary>
    public partial class ItemOrdersItemSettingsViewModel : OrdersSettingsViewModel
    {
        public void Initialize(ItemUserFilterDetailModel userFilterParams)
        {
            Load(userFilterParams.OrdersFilterModeCode, userFilterParams.SortingMode);
        }

        public ItemUserFilterDetailModel GetFilterParams()
        {
            return new ItemUserFilterDetailModel
            {
                OrdersFilterModeCode = OrderDeliveryFilterMode.Code,
                SortingMode = OrderSortingMode.Code.GetValue<OrdersSortingModeByCustomerType>(),
            };
        }
    }
}

using System;
using System.Collections.ObjectModel;
using System.Linq;
using CommunityToolkit.Mvvm.ComponentModel;
using Obmeno.DeliveryOrder.Models.Item;
using Obmeno.Fwk.Business.Models;
using Obmeno.Fwk.Enumerates;
using Xamarin.Forms;

namespace Obmeno.DeliveryOrder.ViewModels.Item
{
    /// <summary>
    /// Settings of the orders list of one item: which orders are shown and how they are sorted.
    /// The caller reads the choice through GetFilterParams when the page disappears.
    /// </summary>
    public partial class ItemOrdersItemSettingsViewModel : ObservableObject
    {
        [ObservableProperty]
        private ObservableCollection<SystemIndicatorModel> _orderSelctionModes;
        [ObservableProperty]
        private SystemIndicatorModel _orderDeliveryFilterMode;
        [ObservableProperty]
        private ObservableCollection<SystemIndicatorModel> _orderSortingModes;
        [ObservableProperty]
        private SystemIndicatorModel _orderSortingMode;
        [ObservableProperty]
        private bool _isBusy;

        /// <summary>
        /// async void, so every failure is caught here and shown as an alert; IsBusy is always reset.
        /// </summary>
        public async void Initialize(ItemUserFilterDetailModel userFilterParams)
        {
            try
            {
                IsBusy = true;

                OrderSelctionModes = await App.CompanyService.GetSystemIndicatorsAsync("ind_tipovisual_ordimp");
                OrderDeliveryFilterMode = OrderSelctionModes.FirstOrDefault(s => s.Code.Equals(userFilterParams.OrdersFilterModeCode));

                OrderSortingModes = await App.CompanyService.GetSystemIndicatorsAsync("ind_sortingordimp_bycustomer");
                // The sorting mode is matched by its code, the Description of the enum member.
                string sortingCode = userFilterParams.SortingMode.GetDescription();
                OrderSortingMode = OrderSortingModes.FirstOrDefault(s => s.Code.Equals(sortingCode));
            }
            catch (Exception ex)
            {
                await Application.Current.MainPage.DisplayAlert(App.ObmenoApp.ProductName, ex.Message, "Ok");
            }
            finally
            {
                IsBusy = false;
            }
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

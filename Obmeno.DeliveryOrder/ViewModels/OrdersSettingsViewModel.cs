using System;
using System.Collections.ObjectModel;
using System.Linq;
using CommunityToolkit.Mvvm.ComponentModel;
using Obmeno.Fwk.Business.Models;
using Obmeno.Fwk.Enumerates;
using Xamarin.Forms;

namespace Obmeno.DeliveryOrder.ViewModels
{
    /// <summary>
    /// Settings of an orders list: which orders are shown and how they are sorted, chosen from the
    /// company's system indicators. The customer orders list (CustomerOrdersSettingsViewModel)
    /// and the orders of one item (ItemOrdersItemSettingsViewModel) hand the choice back.
    /// </summary>
    public abstract partial class OrdersSettingsViewModel : ObservableObject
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
        protected async void Load(string ordersFilterModeCode, OrdersSortingModeByCustomerType sortingMode)
        {
            try
            {
                IsBusy = true;

                OrderSelctionModes = await App.CompanyService.GetSystemIndicatorsAsync("ind_tipovisual_ordimp");
                OrderDeliveryFilterMode = OrderSelctionModes.FirstOrDefault(s => s.Code.Equals(ordersFilterModeCode));

                OrderSortingModes = await App.CompanyService.GetSystemIndicatorsAsync("ind_sortingordimp_bycustomer");
                // The sorting mode is matched by its code, the Description of the enum member.
                string sortingCode = sortingMode.GetDescription();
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
    }
}

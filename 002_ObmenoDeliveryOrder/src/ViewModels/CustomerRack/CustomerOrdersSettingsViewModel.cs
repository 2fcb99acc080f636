using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using Obmeno.DeliveryOrder.Models.Customer;
using Obmeno.Fwk.Business.Models;
using Obmeno.Fwk.Enumerates;
using Xamarin.Forms;

namespace Obmeno.DeliveryOrder.ViewModels.CustomerRack
{
    /// <summary>
    /// Settings of the customer orders list: which orders are shown and how they are sorted.
    /// </summary>
    public partial class CustomerOrdersSettingsViewModel : ObservableObject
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
        [ObservableProperty]
        private ImageSource _confirmImage;

        public CustomerOrdersSettingsViewModel()
        {
            ConfirmImage = ImageSource.FromFile("check_04_wf.png");

            ConfirmCommand = new Command(() =>
            {
                // Set before navigating back so the caller sees Ok when the page disappears.
                DialogResult = DialogResultType.Ok;

                App.AppSettings.CustomerFilterHeaderSettings.Update(GetFilterParams());

                Application.Current.MainPage.Navigation.PopAsync();
            });
        }

        public DialogResultType DialogResult { get; private set; } = DialogResultType.Cancel;

        public ICommand ConfirmCommand { get; }

        /// <summary>
        /// async void, so every failure is caught here and shown as an alert; IsBusy is always reset.
        /// </summary>
        public async void Initialize(CustomerUserFilterHeaderModel userFilterParams)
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

        public CustomerUserFilterHeaderModel GetFilterParams()
        {
            return new CustomerUserFilterHeaderModel
            {
                OrdersFilterModeCode = OrderDeliveryFilterMode.Code,
                SortingMode = OrderSortingMode.Code.GetValue<OrdersSortingModeByCustomerType>(),
            };
        }
    }
}

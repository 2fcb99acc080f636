/*
 * Adds a confirm icon and a confirm command to OrdersSettingsViewModel for the settings page of
 * the customer orders list. Initialize loads the indicator lists and selects the saved filter mode
 * and sorting. On confirm, GetFilterParams builds the selection into a
 * CustomerUserFilterHeaderModel, the app's customer filter settings are updated with it, and the
 * page is popped with DialogResult Ok.
 */
using System.Windows.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using Obmeno.DeliveryOrder.Models.Customer;
using Obmeno.Fwk.Enumerates;
using Xamarin.Forms;

namespace Obmeno.DeliveryOrder.ViewModels.CustomerRack
{
    /// <summary>
    /// Settings of the customer orders list: which orders are shown and how they are sorted.
    /// </summary>
    public partial class CustomerOrdersSettingsViewModel : OrdersSettingsViewModel
    {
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

        /// <summary>
        /// Starts as Cancel, so leaving the page without confirming reports Cancel and leaves the
        /// stored settings as they were.
        /// </summary>
        public DialogResultType DialogResult { get; private set; } = DialogResultType.Cancel;

        public ICommand ConfirmCommand { get; }

        public void Initialize(CustomerUserFilterHeaderModel userFilterParams)
        {
            // Load is async void, so Initialize returns before the indicator lists arrive; IsBusy
            // stays true until they do.
            Load(userFilterParams.OrdersFilterModeCode, userFilterParams.SortingMode);
        }

        public CustomerUserFilterHeaderModel GetFilterParams()
        {
            // The chosen sorting indicator's Code is read back as an
            // OrdersSortingModeByCustomerType, the reverse of Load, which matched the indicator by
            // the enum member's description.
            return new CustomerUserFilterHeaderModel
            {
                OrdersFilterModeCode = OrderDeliveryFilterMode.Code,
                SortingMode = OrderSortingMode.Code.GetValue<OrdersSortingModeByCustomerType>(),
            };
        }
    }
}

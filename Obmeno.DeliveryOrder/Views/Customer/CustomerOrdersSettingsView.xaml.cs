/*
 * Xamarin.Forms page that creates its own view model as binding context and passes a customer
 * filter header model on to it through Initialize.
 */
using Obmeno.DeliveryOrder.Models.Customer;
using Obmeno.DeliveryOrder.ViewModels.CustomerRack;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Obmeno.DeliveryOrder.Views.Customer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerOrdersSettingsView : ContentPage
    {
        public CustomerOrdersSettingsView()
        {
            InitializeComponent();

            BindingContext = new CustomerOrdersSettingsViewModel();
        }

        /// <summary>
        /// The cast runs on each access, so it throws InvalidCastException if BindingContext is
        /// later replaced by another type.
        /// </summary>
        public CustomerOrdersSettingsViewModel ViewModel => (CustomerOrdersSettingsViewModel)BindingContext;

        public void Initialize(CustomerUserFilterHeaderModel userFilterParams)
        {
            // Works right after construction, since the constructor has already set the view
            // model.
            ViewModel.Initialize(userFilterParams);
        }
    }
}

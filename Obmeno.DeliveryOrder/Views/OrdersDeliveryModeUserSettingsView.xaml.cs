/*
 * Xamarin.Forms page that creates its own delivery-mode settings view model as binding context and
 * forwards Initialize calls to it.
 */
using Obmeno.DeliveryOrder.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Obmeno.DeliveryOrder.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrdersDeliveryModeUserSettingsView : ContentPage
    {
        public OrdersDeliveryModeUserSettingsView()
        {
            this.InitializeComponent();
            this.BindingContext = new DeliveryModeUserSettingViewModel();
        }

        public void Initialize()
        {
            this.ViewModel.Initialize();
        }

        /// <summary>
        /// The cast throws if BindingContext is later replaced with another type, and yields null
        /// if it is cleared.
        /// </summary>
        public DeliveryModeUserSettingViewModel ViewModel => (DeliveryModeUserSettingViewModel)this.BindingContext;
    }
}

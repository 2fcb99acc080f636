/*
 * Page that shows customer orders: the constructor builds the XAML layout, sets the Telerik
 * localization manager and binds a view model that holds a reference back to this page; Initialize
 * then passes selection data to it.
 */
using Obmeno.DeliveryOrder.ViewModels;
using Obmeno.DeliveryOrder.Models;
using Obmeno.DeliveryOrder.ViewModels.CustomerRack;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Obmeno.DeliveryOrder.Helpers;
using Telerik.XamarinForms.Input;
using Xamarin.Essentials;
using Telerik.XamarinForms.Common;

namespace Obmeno.DeliveryOrder.Views.Customer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerOrdersView : ContentPage
    {
        public CustomerOrdersView()
        {
            InitializeComponent();

            // The Manager property is static, so this replaces localization for every Telerik
            // control each time this page is built.
            TelerikLocalizationManager.Manager = new LocalizationManager_IT();

            BindingContext = new CustomerOrdersViewModel(this);
        }

        public void Initialize(SelectionDataModel data)
        {
            ViewModel.Initialize(data);
        }

        /// <summary>
        /// Throws an InvalidCastException if BindingContext is later replaced with another type.
        /// </summary>
        public CustomerOrdersViewModel ViewModel => (CustomerOrdersViewModel)BindingContext;
    }
}

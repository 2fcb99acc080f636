namespace Obmeno.DeliveryOrder.Views {
    using System;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    using Obmeno.DeliveryOrder.Helpers;
    using Obmeno.DeliveryOrder.ViewModels;
    using Telerik.XamarinForms.Common;
    
    
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class OrdersDeliveryModeView : global::Xamarin.Forms.ContentPage {
        
        public OrdersDeliveryModeView() {
            this.InitializeComponent();
            Telerik.XamarinForms.Common.TelerikLocalizationManager.Manager = new Obmeno.DeliveryOrder.Helpers.LocalizationManager_IT();
            this.BindingContext = new Obmeno.DeliveryOrder.ViewModels.OrdersDeliveryModeViewModel();
        }
        
        protected override async void OnAppearing() {
            base.OnAppearing();
            if ((Navigation.NavigationStack.Count > 1)) {
                return;
            }
            await ViewModel.Read();
        }
        
        public Obmeno.DeliveryOrder.ViewModels.OrdersDeliveryModeViewModel ViewModel {
            get {
                return ((Obmeno.DeliveryOrder.ViewModels.OrdersDeliveryModeViewModel)(this.BindingContext));
            }
        }
    }
}

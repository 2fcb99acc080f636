/*
 * A page that hands its setup and barcode scans to a view model built in its constructor. It also
 * exposes its list control for outside use. The view model is kept as the page's BindingContext.
 */
namespace Obmeno.DeliveryOrder.Views.Item {
    using System;
    using System.Runtime.CompilerServices;
    using Telerik.XamarinForms.DataControls;
    using Telerik.XamarinForms.DataVisualization.Gauges;
    using Telerik.XamarinForms.Input;
    using Telerik.XamarinForms.Primitives;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    using Obmeno.DeliveryOrder.Controls;
    using Telerik.XamarinForms.DataControls.ListView;
    using Telerik.XamarinForms.DataControls.ListView.Commands;
    
    
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class ItemOrdersItemView : global::Xamarin.Forms.ContentPage, global::Obmeno.Fwk.Presentation.Views.ISupportBarcodeReader {
        
        public ItemOrdersItemView() {
            // Runs first so that the controls named in XAML, such as ListViewRows, already exist
            // when the page is passed to the view model.
            this.InitializeComponent();
            this.BindingContext = new Obmeno.DeliveryOrder.ViewModels.Item.ItemOrdersItemViewModel(this);
        }
        
        public Obmeno.DeliveryOrder.ViewModels.Item.ItemOrdersItemViewModel ViewModel {
            get {
                // Throws InvalidCastException if BindingContext is later replaced with a different
                // type, and returns null if it is set to null.
                return ((Obmeno.DeliveryOrder.ViewModels.Item.ItemOrdersItemViewModel)(this.BindingContext));
            }
        }
        
        public Telerik.XamarinForms.DataControls.RadListView ListView {
            get {
                return this.ListViewRows;
            }
        }
        
        public void Initialize() {
            this.ViewModel.Initialize();
        }
        
        /// <summary>
        /// Because the method is async void, the caller gets control back before ProcessBarcode
        /// finishes and cannot await it.
        /// </summary>
        public async void BarcodeReceived(Obmeno.Fwk.Business.Barcodes.ObmenoBarcode barcode) {
            await this.ViewModel.ProcessBarcode(barcode);
        }
    }
}

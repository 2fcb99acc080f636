/*
 * Page code-behind that builds its own view model with a reference to itself and forwards order
 * initialization and barcode scans to it; customer-based and item-based orders use separate entry
 * points into overloaded Initialize calls.
 */
using Obmeno.DeliveryOrder.Models.Customer;
using Obmeno.DeliveryOrder.Models.Item;
using Obmeno.DeliveryOrder.ViewModels;
using Obmeno.Fwk.Business.Barcodes;
using Obmeno.Fwk.Presentation.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Obmeno.DeliveryOrder.Views
{
    [XamlFilePath("Views\\ItemDeliveryMode2View.xaml")]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ItemDeliveryMode2View : ContentPage, ISupportBarcodeReader
    {
        public ItemDeliveryMode2View()
        {
            InitializeComponent();
            // ViewModel casts BindingContext, so replacing it with another type breaks every
            // forwarding method.
            BindingContext = new ItemDeliveryMode2ViewModel(this);
        }

        public ItemDeliveryMode2ViewModel ViewModel => (ItemDeliveryMode2ViewModel)BindingContext;

        public void InitializeByCustomer(CustomerOrderHeaderModel? header, CustomerOrderDetailModel detail)
        {
            ViewModel.Initialize(header, detail);
        }

        public void InitializeByItem(ItemOrderHeaderModel? header, ItemOrderDetailModel detail)
        {
            ViewModel.Initialize(header, detail);
        }

        /// <summary>
        /// The method is async void to match the interface, so callers cannot await the scan
        /// handling or catch its exceptions.
        /// </summary>
        public async void BarcodeReceived(ObmenoBarcode barcode)
        {
            await ViewModel.BarcodeReceived(barcode);
        }
    }
}

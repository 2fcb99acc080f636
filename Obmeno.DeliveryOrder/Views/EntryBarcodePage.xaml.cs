using Obmeno.DeliveryOrder.ViewModels;
using Obmeno.Fwk.Business.Barcodes;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Obmeno.DeliveryOrder.Views
{
    /// <summary>
    /// Reads a barcode with the camera. It is pushed as a modal page; the caller reads
    /// ViewModel.DialogResult and ViewModel.Barcode when it disappears.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EntryBarcodePage : ContentPage
    {
        public EntryBarcodePage()
        {
            InitializeComponent();
            BindingContext = new EntryBarcodePageViewModel(this);
        }

        /// <summary>
        /// Throws if BindingContext is replaced with another type.
        /// </summary>
        public EntryBarcodePageViewModel ViewModel => (EntryBarcodePageViewModel)BindingContext;

        /// <summary>
        /// Must be called before the page is shown: it builds the scanning options.
        /// </summary>
        public void Initialize()
        {
            ViewModel.Initialize();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            _scanner.IsScanning = true;
        }

        protected override void OnDisappearing()
        {
            _scanner.IsScanning = false;
            base.OnDisappearing();
        }

        /// <summary>
        /// The scanner may report from another thread, so the barcode is set on the main thread.
        /// </summary>
        private void OnScanResult(ZXing.Result result)
        {
            Device.BeginInvokeOnMainThread(() => ViewModel.Barcode = new ObmenoBarcode(result.Text));
        }
    }
}

/*
 * Page that builds its own view model, handing it this page, and passes each scanned barcode on to
 * that view model.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Obmeno.Fwk.Enumerates;
using Obmeno.Fwk.Presentation.Views;
using Obmeno.Fwk.Business.Barcodes;

using Obmeno.DeliveryOrder.ViewModels.ShelfManager;


namespace Obmeno.DeliveryOrder.Views.ShelfManager {
 [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class ShelfLoadView : ContentPage, ISupportBarcodeReader {
    /// <summary>
    /// The cast throws if BindingContext is later replaced with an object of another type.
    /// </summary>
    public ShelfLoadViewModel ViewModel => (ShelfLoadViewModel)BindingContext;


    #region Costruttore

    public ShelfLoadView() {
      InitializeComponent();

      BindingContext = new ShelfLoadViewModel(this);
    }
    #endregion
   

		#region Barcode Reader

    /// <summary>
    /// Relies on the constructor having already set BindingContext to a ShelfLoadViewModel.
    /// </summary>
    public void BarcodeReceived(ObmenoBarcode barcode) {
      ViewModel.ProcessBarcode(barcode);
    }

		#endregion

	}
}

/*
 * Page that builds its own view model around itself and sends each scanned barcode to that view
 * model. When processing succeeds and details exist, the list scrolls to the detail just added.
 */
namespace Obmeno.DeliveryOrder.Views.Customer;

using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Obmeno.Fwk.Presentation.Views;
using Obmeno.Fwk.Business.Barcodes;
using Obmeno.DeliveryOrder.Models.Customer;
using Obmeno.DeliveryOrder.ViewModels.Customer;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class CustomerOrderView : ContentPage, ISupportBarcodeReader
{
    public CustomerOrderView ()
    {
        InitializeComponent();

        BindingContext = new CustomerOrderViewModel(this);
    }

    public CustomerOrderViewModel ViewModel => (CustomerOrderViewModel) BindingContext;

    public Telerik.XamarinForms.DataControls.RadListView ListView => _listView;

    public void Initialize()
    {
        ViewModel.Initialize();
    }

    protected override bool OnBackButtonPressed()
    {
        return base.OnBackButtonPressed();
    }

    /// <summary>
    /// Processa barcode
    /// </summary>
    /// <param name="barcode"></param>
    public async void BarcodeReceived(ObmenoBarcode barcode)
    {
        // The method is async void, so any failure from processing is caught here and shown as an
        // alert instead of leaving the handler.
        try {
            if(IsBusy)
                return;

            ViewModel.IsBusy = true;

            var rc = await ViewModel.ProcessBarcode(barcode);

            // Scrolling needs a true result, a bound item source and at least one detail.
            if (rc && _listView.ItemsSource != null && ViewModel.Details.Any())
            {
                _listView.ScrollItemIntoView(ViewModel.DetailAdded);
            }
        }
        catch(Exception ex) {
            await DisplayAlert(App.ObmenoApp.ProductName, ex.Message, "Ok");
        }
        finally {
            // Runs even when processing throws, so the busy flag is always cleared.
            ViewModel.IsBusy = false;
        }
    }
}

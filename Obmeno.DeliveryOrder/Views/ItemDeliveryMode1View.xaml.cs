/*
 * Xamarin.Forms page that builds its own view model as binding context, passes it either a
 * customer-order or an item-order header and detail pair, and hands it each scanned barcode to
 * process.
 */
using Obmeno.DeliveryOrder.ViewModels;
using Obmeno.DeliveryOrder.Models.Customer;
using Obmeno.Fwk.Business.Barcodes;
using Obmeno.Fwk.Presentation.Views;
using Obmeno.DeliveryOrder.Models.Item;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Obmeno.DeliveryOrder.Views;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ItemDeliveryMode1View : ContentPage, ISupportBarcodeReader
{
	public ItemDeliveryMode1View()
	{
		InitializeComponent();
		// The view model receives the page itself.
		BindingContext = new ItemDeliveryMode1ViewModel(this);
	}

	/// <summary>
	/// The cast fails if BindingContext is later set to another type.
	/// </summary>
	public ItemDeliveryMode1ViewModel ViewModel => (ItemDeliveryMode1ViewModel)BindingContext;

	public void Initialize(CustomerOrderHeaderModel header, CustomerOrderDetailModel detail)
	{
		ViewModel.Initialize(header, detail);
	}

	public void Initialize(ItemOrderHeaderModel header, ItemOrderDetailModel detail)
	{
		ViewModel.Initialize(header, detail);
	}


	/// <summary>
	/// Being async void, this returns to the barcode reader at the first await, before processing
	/// ends.
	/// </summary>
	public async void BarcodeReceived(ObmenoBarcode barcode)
	{
		await ViewModel.ProcessBarcode(barcode);
	}
}

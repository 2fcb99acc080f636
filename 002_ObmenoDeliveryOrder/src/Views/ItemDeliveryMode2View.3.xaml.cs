using Obmeno.DeliveryOrder.Resources;
using Obmeno.DeliveryOrder.ViewModels;
using Obmeno.Fwk.Data.Resources;
using Obmeno.Fwk.Presentation.Events;
using Obmeno.Fwk.Presentation.Events.ContentPageEvent;
using Obmeno.Fwk.Presentation.Resources;
using Obmeno.Fwk.Presentation.Services.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Obmeno.DeliveryOrder.Views;
/// <summary>
/// Represents the item delivery mode 2 view.
/// </summary>
[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ItemDeliveryMode2View : ContentPage, Fwk.Presentation.Views.ISupportBarcodeReader
{
	/// <summary>
	/// Initializes a new instance of the <see cref="ItemDeliveryMode2View"/> class.
	/// </summary>
	public ItemDeliveryMode2View()
	{
	}
}

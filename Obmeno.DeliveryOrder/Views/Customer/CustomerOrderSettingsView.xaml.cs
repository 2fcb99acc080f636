/*
 * Xamarin.Forms page that builds its own CustomerOrderSettingsViewModel as binding context and
 * exposes it, so callers can start the view model's initialization through the page.
 */
using Obmeno.DeliveryOrder.ViewModels.Customer;
using Obmeno.Fwk.Presentation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Obmeno.DeliveryOrder.Views.Customer;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class CustomerOrderSettingsView : ContentPage
{

	public CustomerOrderSettingsView()
	{
		InitializeComponent();
        base.BindingContext = new CustomerOrderSettingsViewModel();
    }

    public CustomerOrderSettingsViewModel ViewModel
    {
        get
        {
            // The cast throws InvalidCastException if BindingContext is later replaced with
            // another type.
            return (CustomerOrderSettingsViewModel)base.BindingContext!;
        }
    }

    public void Initialize()
    {
        ViewModel.Initialize();
    }
}

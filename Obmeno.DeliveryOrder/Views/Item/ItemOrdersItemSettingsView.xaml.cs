/*
 * Xamarin.Forms page that builds its own ItemOrdersItemSettingsViewModel as binding context,
 * exposes it through ViewModel, and has Initialize pass a user filter model on to it.
 */
using Obmeno.DeliveryOrder.ViewModels.Item;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Obmeno.DeliveryOrder.Views.Item;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ItemOrdersItemSettingsView : ContentPage
{
    public ItemOrdersItemSettingsView()
        : base()
    {
        InitializeComponent();

        this.BindingContext = new ItemOrdersItemSettingsViewModel();
    }

    public ItemOrdersItemSettingsViewModel ViewModel
    {
        get
        {
            // The cast throws if the BindingContext is later replaced with another type.
            return (ItemOrdersItemSettingsViewModel)this.BindingContext;
        }
    }

    public void Initialize(
        Models.Item.ItemUserFilterDetailModel userFilterParams
    )
    {
        this.ViewModel.Initialize(userFilterParams);
    }
}

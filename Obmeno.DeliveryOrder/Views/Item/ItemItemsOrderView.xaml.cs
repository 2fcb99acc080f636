/*
 * Page that sets Telerik's localization manager, binds itself to a new
 * ItemDailyOrdersPageViewModel and passes selection data to it through Initialize.
 */
using Obmeno.DeliveryOrder.Helpers;
using Obmeno.DeliveryOrder.Models;
using Obmeno.DeliveryOrder.ViewModels.Item;
using Telerik.XamarinForms.Common;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace Obmeno.DeliveryOrder.Views.Item;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ItemItemsOrderView : ContentPage
{
    public ItemItemsOrderView()
    {
        InitializeComponent();

        // Assigns a static manager, so it affects every Telerik control in the app, not just this
        // page.
        TelerikLocalizationManager.Manager = new LocalizationManager_IT();

        BindingContext = new ItemDailyOrdersPageViewModel(this);
    }

    public void Initialize(SelectionDataModel data)
    {
        ViewModel.Initialize(data);
    }

    /// <summary>
    /// The cast assumes BindingContext still holds the constructor's view model; replacing it would
    /// make this throw.
    /// </summary>
    public ItemDailyOrdersPageViewModel ViewModel => ( ItemDailyOrdersPageViewModel )BindingContext;
}

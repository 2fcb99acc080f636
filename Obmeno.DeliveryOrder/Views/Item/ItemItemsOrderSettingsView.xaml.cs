/*
 * Xamarin.Forms page that creates its own view model as binding context and passes an optional
 * user filter header to that view model.
 */
namespace Obmeno.DeliveryOrder.Views.Item;


using Obmeno.DeliveryOrder.Models.Item;
using Obmeno.DeliveryOrder.ViewModels.Item;

using Telerik.XamarinForms.Primitives;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ItemItemsOrderSettingsView : Xamarin.Forms.ContentPage
{
    public ItemItemsOrderSettingsView()
    {
        this.InitializeComponent();

        this.BindingContext = new ItemItemsOrderSettingsViewModel();
    }
    
    /// <summary>
    /// The cast throws if the binding context is replaced with another type.
    /// </summary>
    public ItemItemsOrderSettingsViewModel ViewModel => (ItemItemsOrderSettingsViewModel)this.BindingContext;


    /// <summary>
    /// A null filter is passed on unchanged.
    /// </summary>
    public void Initialize(ItemUserFilterHeaderModel? userFilterParams) =>
      this.ViewModel.Initialize(userFilterParams);
}

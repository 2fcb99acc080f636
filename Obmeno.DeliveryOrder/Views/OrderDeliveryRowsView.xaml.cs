/*
 * Page that builds its own view model as binding context and passes either a customer order or an
 * item order, header plus detail, to it for setup.
 */
using Obmeno.DeliveryOrder.Models.Customer;
using Obmeno.DeliveryOrder.Models.Item;
using Obmeno.DeliveryOrder.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Obmeno.DeliveryOrder.Views;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class OrderDeliveryRowsView : ContentPage
{
    public OrderDeliveryRowsView()
    {
        InitializeComponent();
        // The view model is given this page.
        BindingContext = new OrderDeliveryRowsViewModel(this);
    }

    /// <summary>
    /// The cast throws if BindingContext is later set to another type.
    /// </summary>
    public OrderDeliveryRowsViewModel ViewModel => (OrderDeliveryRowsViewModel)BindingContext;

    public void Initialize(CustomerOrderHeaderModel header, CustomerOrderDetailModel detail)
    {
        ViewModel.Initialize(header, detail);
    }

    /// <summary>
    /// The overload is chosen by the arguments' compile-time types.
    /// </summary>
    public void Initialize(ItemOrderHeaderModel header, ItemOrderDetailModel detail)
    {
        ViewModel.Initialize(header, detail);
    }
}

/*
 * Hosts a detail editor bound to an ItemDeliveryMode2ViewModel passed to Initialize, and resets
 * its net, pieces and parcels inputs after a row is added.
 */
using Obmeno.DeliveryOrder.ViewModels;
using Telerik.XamarinForms.DataGrid;
using Telerik.XamarinForms.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Obmeno.DeliveryOrder.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailEditorView : ContentView
    {
        public DetailEditorView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns null until a binding context is set, and throws if the context is of another
        /// type.
        /// </summary>
        public ItemDeliveryMode2ViewModel ViewModel => (ItemDeliveryMode2ViewModel)BindingContext;

        public bool IsAutoAddRowEnabled => false;

        public bool IsConversionEnabled => false;

        public void Initialize(ItemDeliveryMode2ViewModel viewModel)
        {
            BindingContext = viewModel;
        }

        public void AfterAddRow()
        {
            // Each new row starts with zero net, one piece and one parcel.
            _net.Value = 0;
            _pieces.Value = 1;
            _parcels.Value = 1;
        }
    }
}

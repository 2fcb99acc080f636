/*
 * Shows one delivery day's orders grouped by customer, with a search box, a state filter and a
 * sort order taken from the customer filter settings. Initialize must come before Read, because
 * Read uses Data's delivery date and warehouse code to find the delivery day and then loads its
 * orders into _source. ApplyFilters rebuilds Orders from _source in this order: text filter, then
 * state filter, then sorting. Any change to FilterText runs the filters again. The commands reset
 * the filters, open the settings page, or open a tapped order; when either page closes, the list
 * is refreshed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Obmeno.DeliveryOrder.Models;
using Obmeno.DeliveryOrder.Models.Customer;
using Obmeno.DeliveryOrder.Views.Customer;
using Obmeno.Fwk.Enumerates;
using Telerik.XamarinForms.DataControls.ListView.Commands;
using CommunityToolkit.Mvvm.ComponentModel;
using Xamarin.Forms;

namespace Obmeno.DeliveryOrder.ViewModels.CustomerRack
{
    public partial class CustomerOrdersViewModel : ObservableObject
    {
        #region private property
        /// <summary>
        /// Selection given to Initialize; Read uses its DeliveryDate and WarehouseCode.
        /// </summary>
        [ObservableProperty]
        private SelectionDataModel _data;
        /// <summary>
        /// Unfiltered orders from the last load. It is null until the first Read, and while it is
        /// null the text filter returns an empty list.
        /// </summary>
        private ObservableCollection<CustomerOrderHeaderModel> _source;
        /// <summary>
        /// Order chosen by the last tap, read by IsOrderClosed.
        /// </summary>
        private CustomerOrderHeaderModel _currentOrder;
        /// <summary>
        /// Host page, used to show alerts and push the settings and order pages.
        /// </summary>
        private ContentPage _page;
        #endregion

        /// <summary>
        /// DeliveryDay starts as a new model so it is not null before the first Read.
        /// </summary>
        public CustomerOrdersViewModel(ContentPage page)
        {
            _page = page;
            DeliveryDay = new OrderDayModel();
            SettingButtonColor = Color.Transparent;
            ResetFilterButtonImage = ImageSource.FromFile("sortfilter_reset.png");
            SettingButtonImage = ImageSource.FromFile("sortfilter.png");

            ResetFilterCommand = new Command(SettingsResetFilterCommand);
            GoToSettingsPageCommand = new Command(GoToSettingsPageCommandExecute);
            TapCommand = new Command<ItemTapCommandContext>(ListViewOrderTapCommand);
        }

        /// <summary>
        /// When no order has been selected yet, this is false.
        /// </summary>
        public bool IsOrderClosed
        {
            get
            {
                if (_currentOrder == null)
                {
                    return false;
                }

                return _currentOrder.IsOrderClosed;
            }
        }

        /// <summary>
        /// Set while each operation runs. ApplyFilters sets it to false when it ends, even if
        /// called from inside Read.
        /// </summary>
        [ObservableProperty]
        private bool _isBusy;

        #region Filter Property

        /// <summary>
        /// Result of the delivery lookup in Read. Its DeliveryGuid is the key for loading orders.
        /// </summary>
        [ObservableProperty]
        private OrderDayModel _deliveryDay;
        /// <summary>
        /// Every change to this value runs the filters again, through the OnPropertyChanged
        /// override.
        /// </summary>
        [ObservableProperty]
        private string _filterText;
        /// <summary>
        /// Bound list. Each refresh replaces it with a new collection instead of changing it in
        /// place.
        /// </summary>
        [ObservableProperty]
        private ObservableCollection<CustomerOrderHeaderModel> _orders;

        #region Settings Fields
        [ObservableProperty]
        private Color settingButtonColor;
        [ObservableProperty]
        private ImageSource _filterButtonImage;
        [ObservableProperty]
        private ImageSource _settingButtonImage;
        [ObservableProperty]
        private ImageSource _resetFilterButtonImage;
        #endregion

        #endregion

        
        /// <summary>
        /// Also refreshes the filter button image from the saved settings.
        /// </summary>
        public void Initialize(SelectionDataModel data)
        {
            Data = data;
            FilterButtonImage = App.AppSettings.CustomerFilterHeaderSettings.FilterButtonImage;
        }

        public ICommand GoToSettingsPageCommand { get; }

        public ICommand ResetFilterCommand { get; }

        public ICommand TapCommand { get; }

        public void SetOrder(CustomerOrderHeaderModel order)
        {
            _currentOrder = order;
        }

        /// <summary>
        /// An empty filter skips the text match, but the state filter and the sorting still apply.
        /// </summary>
        public void ApplyFilters()
        {
            ApplyFilters(string.Empty);
        }

        /// <summary>
        /// Each step returns a new list, so _source is never reordered or trimmed.
        /// </summary>
        public void ApplyFilters(string filter)
        {
            IsBusy = true;
            List<CustomerOrderHeaderModel> result = ApplyTextFilter(filter);
            result = ApplyOrdersFilter(result);
            result = ApplyOrdersSorting(result);
            Orders = new ObservableCollection<CustomerOrderHeaderModel>(result);
            IsBusy = false;
        }

        /// <summary>
        /// Errors are shown as an alert on the application's main page and are not rethrown. The
        /// finally block resets IsBusy on every path, including the early return.
        /// </summary>
        public async Task Read()
        {
            try
            {
                IsBusy = true;
                DeliveryDay = await App.CompanyService.GetDeliveryIdAsync(Data.DeliveryDate, Data.WarehouseCode);
                if (DeliveryDay.IsEmpty)
                {
                    // If no delivery day is found, both lists are cleared so orders from an
                    // earlier day are not kept.
                    _source = new ObservableCollection<CustomerOrderHeaderModel>();
                    Orders = new ObservableCollection<CustomerOrderHeaderModel>(_source);
                    return;
                }

                _source = await App.CompanyService.GetOrdersByCustomerAsync(DeliveryDay.DeliveryGuid);
                Orders = new ObservableCollection<CustomerOrderHeaderModel>(_source);
                // The search text still shown applies with the state filter and the sorting.
                ApplyFilters(FilterText);
            }
            catch (System.Exception ex)
            {
                await Application.Current.MainPage.DisplayAlert(App.ObmenoApp.ProductName, ex.Message, "Ok");
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Reloads from the service, so orders changed elsewhere also appear. Errors are caught
        /// here because this is async void. Clearing FilterText already runs a filter pass on the
        /// old _source if the text was not empty; the last line filters again on the fresh data.
        /// </summary>
        private async void SettingsResetFilterCommand()
        {
            try
            {
                IsBusy = true;
                App.AppSettings.CustomerFilterHeaderSettings.ResetFilter();
                FilterText = string.Empty;
                FilterButtonImage = App.AppSettings.CustomerFilterHeaderSettings.FilterButtonImage;
                _source = await App.CompanyService.GetOrdersByCustomerAsync(DeliveryDay.DeliveryGuid);
                Orders = new ObservableCollection<CustomerOrderHeaderModel>(_source);
                ApplyFilters();
            }
            catch (Exception ex)
            {
                await _page.DisplayAlert(App.ObmenoApp.ProductName, ex.Message, "OK");
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// The Disappearing handler is added before the push, so it runs when the user leaves the
        /// settings page. IsBusy is true only while the page is built and the push starts.
        /// </summary>
        private void GoToSettingsPageCommandExecute()
        {
            try
            {
                IsBusy = true;
                CustomerOrdersSettingsView page = new CustomerOrdersSettingsView();
                page.Disappearing += (sender, e) =>
                {
                    try
                    {
                        // If the dialog is not closed with Ok, the current list stays as it is.
                        if (page.ViewModel.DialogResult == DialogResultType.Ok)
                        {
                            FilterButtonImage = App.AppSettings.CustomerFilterHeaderSettings.FilterButtonImage;
                            ApplyFilters(FilterText);
                        }
                    }
                    catch (Exception ex)
                    {
                        _page.DisplayAlert(App.ObmenoApp.ProductName, ex.Message, "OK");
                    }
                };
                page.Initialize(App.AppSettings.CustomerFilterHeaderSettings);
                _page.Navigation.PushAsync(page);
            }
            catch (Exception ex)
            {
                _page.DisplayAlert(App.ObmenoApp.ProductName, ex.Message, "OK");
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// A closed order shows an alert and does not open. For any other order, its view model is
        /// read before the push, so the page opens with its data loaded.
        /// </summary>
        private async void ListViewOrderTapCommand(ItemTapCommandContext parameter)
        {
            try
            {
                CustomerOrderHeaderModel header = parameter.Item as CustomerOrderHeaderModel;
                SetOrder(header);
                if (IsOrderClosed)
                {
                    await _page.DisplayAlert(App.ObmenoApp.ProductName, "L'ordine selezionato è gia stato chiuso.", "Ok");
                    return;
                }
                CustomerOrderView page = new CustomerOrderView();
                // Runs when the user comes back from the order page. It refreshes what the order
                // page may have changed, its delivery quantity.
                page.Disappearing += async (sender, e) =>
                {
                    try
                    {
                        IsBusy = true;
                        Guid deliveryId = header.DeliveryGuid;
                        Guid orderId = header.OrderGuid;
                        switch (App.AppSettings.CustomerFilterHeaderSettings.SortingMode)
                        {
                            default:
                                // Only the tapped order is fetched again. Its quantity is copied
                                // into the same header object, which also appears in _source and
                                // Orders, so the list keeps its current order.
                                CustomerOrderHeaderModel model = await App.CompanyService.GetOrderByCustomerAsync(deliveryId, orderId);
                                header.DeliveryQuantity = model.DeliveryQuantity;
                                break;
                            case OrdersSortingModeByCustomerType.ByDeliveryQuantity:
                                // Ricarica l'intero carrello, perche non è possibile ordinare un elemento nuovo nella giusta posizione della lista
                                await Read();
                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                        await _page.DisplayAlert(App.ObmenoApp.ProductName, ex.Message, "OK");
                    }
                    finally
                    {
                        IsBusy = false;
                    }
                };
                page.Initialize();
                await page.ViewModel.Read(header);
                await _page.Navigation.PushAsync(page);
            }
            catch (System.Exception ex)
            {
                await _page.DisplayAlert(App.ObmenoApp.ProductName, ex.Message, "OK");
            }
        }

        /// <summary>
        /// Both the fields and the filter are upper-cased, so matching ignores case. A row matches
        /// if any of the five fields matches. Example: "ros" becomes "ROS". StartWith matches the
        /// customer "Rossi" but not the place "Monterosso"; Contains matches both. If the
        /// enterprise setting holds an unknown mode, nothing is filtered out.
        /// </summary>
        private List<CustomerOrderHeaderModel> ApplyTextFilter(string filter)
        {
            if (_source == null)
            {
                return new List<CustomerOrderHeaderModel>();
            }

            if (string.IsNullOrEmpty(filter))
            {
                return _source.ToList();
            }

            filter = filter.ToUpper();

            switch (App.ObmenoApp.EnterpriseSettings.GetValue<TextFilterModeType>("ind_textfilter_mode"))
            {
                case TextFilterModeType.StartWith:
                    return _source.Where(order => order.Customer.ToUpper().StartsWith(filter) ||
                                                    order.DeliveryRound.ToUpper().StartsWith(filter) ||
                                                    order.FullDocumentNumber.ToUpper().StartsWith(filter) ||
                                                    order.Place.ToUpper().StartsWith(filter) ||
                                                    order.Carrier1.ToUpper().StartsWith(filter)).ToList();

                case TextFilterModeType.Contains:
                    return _source.Where(order => order.Customer.ToUpper().Contains(filter) ||
                                                    order.DeliveryRound.ToUpper().Contains(filter) ||
                                                    order.FullDocumentNumber.ToUpper().Contains(filter) ||
                                                    order.Place.ToUpper().Contains(filter) ||
                                                    order.Carrier1.ToUpper().Contains(filter)).ToList();
            }

            return _source.ToList();
        }

        /// <summary>
        /// The mode code comes from the filter settings, and each code allows two delivery states.
        /// Example: for states E, P, S and X, code "E" keeps E and S, code "I" keeps P, and X is
        /// kept only under "A" or an unknown code.
        /// </summary>
        private List<CustomerOrderHeaderModel> ApplyOrdersFilter(List<CustomerOrderHeaderModel> list)
        {
            switch (App.AppSettings.CustomerFilterHeaderSettings.OrdersFilterModeCode)
            {
                case "A": // Tutti
                    return list;
                case "E": // Completati
                    return list.Where(order => order.DeliveryState.Equals("E") || order.DeliveryState.Equals("S")).ToList();
                case "I": // Non Completati
                    return list.Where(order => order.DeliveryState.Equals("I") || order.DeliveryState.Equals("P")).ToList();
            }
            return list;
        }

        /// <summary>
        /// OrderBy sorts in ascending order and keeps equal items in their existing order. With an
        /// unknown mode, the list keeps the order it arrived in.
        /// </summary>
        private List<CustomerOrderHeaderModel> ApplyOrdersSorting(List<CustomerOrderHeaderModel> list)
        {
            switch (App.AppSettings.CustomerFilterHeaderSettings.SortingMode)
            {
                case OrdersSortingModeByCustomerType.ByCustomer:
                    return list.OrderBy(order => order.Customer).ToList();
                case OrdersSortingModeByCustomerType.ByPlace:
                    return list.OrderBy(order => order.Place).ToList();
                case OrdersSortingModeByCustomerType.ByOrderNumber:
                    return list.OrderBy(order => order.Number).ToList();
                case OrdersSortingModeByCustomerType.ByOrderQuantity:
                    return list.OrderBy(order => order.OrderQuantity).ToList();
                case OrdersSortingModeByCustomerType.ByDeliveryQuantity:
                    return list.OrderBy(order => order.DeliveryQuantity).ToList();
            }
            return list;
        }

        /// <summary>
        /// Every generated property passes through here; only FilterText triggers filtering. The
        /// base call comes first, so bound listeners see the new text before the list is rebuilt.
        /// </summary>
        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.PropertyName == nameof(FilterText))
            {
                ApplyFilters(FilterText);
            }
        }
    }
}

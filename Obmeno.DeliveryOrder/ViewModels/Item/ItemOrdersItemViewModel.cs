/*
 * Backs a page that lists the order rows containing one warehouse item within a delivery, and lets
 * the user book deliveries against those rows. Read loads the header and the rows from
 * App.CompanyService into _source, and ApplyFilters rebuilds the bound Details collection from it
 * through a text filter, an order-state filter and a sort, the last two taken from
 * App.AppSettings.ItemFilterDetailSettings. Tapping or swiping a row pushes a delivery page or a
 * rows page; when that page disappears, the row's delivered amounts and the header's total are
 * reloaded from the server. A barcode typed on the entry page goes through ProcessBarcode, which
 * picks the row to book, checks the barcode with IsValidRow according to the header's
 * quantity-check mode, and posts it. Read has to run with a header before the commands and filters
 * are used, because they read Header and _source.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Obmeno.DeliveryOrder.Models;
using Obmeno.DeliveryOrder.Models.Item;
using Obmeno.DeliveryOrder.Views;
using Obmeno.Fwk.Business.Barcodes;
using Obmeno.Fwk.Enumerates;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Telerik.XamarinForms.DataControls.ListView.Commands;
using Xamarin.Forms;
using Obmeno.DeliveryOrder.Views.Item;

namespace Obmeno.DeliveryOrder.ViewModels.Item
{
    public partial class ItemOrdersItemViewModel : ObservableObject
    {
        // ++ PROPERTIES ++
        private ContentPage _page;
        /// <summary>
        /// Full, unfiltered list of rows for the item as returned by the server; every filter pass
        /// starts from it, and ProcessBarcode and TryGetOrderToDelivery search it rather than
        /// Details.
        /// </summary>
        private ObservableCollection<ItemOrderDetailModel> _source;
        /// <summary>
        /// Filtered and sorted view bound to the list. It is always rebuilt as a new collection
        /// holding the same row objects as _source, so in-place updates to a row show up in both.
        /// </summary>
        [ObservableProperty] private ObservableCollection<ItemOrderDetailModel> _details;
        [ObservableProperty] private ItemOrderHeaderModel _header;
        [ObservableProperty] private string _warehouseItemDescription;
        [ObservableProperty] private string _warehouseItemCode;
        /// <summary>
        /// Copied from the header in Read, not counted from the loaded rows.
        /// </summary>
        [ObservableProperty] private int _ordersCount;
        [ObservableProperty] private Color _barcodeLabelBackColor;
        [ObservableProperty] private string _barcodeLabelDescription;
        [ObservableProperty] private bool _isBusy;
        [ObservableProperty] private string _validationReason;
        [ObservableProperty] private Color _settingButtonColor;
        [ObservableProperty] private Color _deliveryColor;
        [ObservableProperty] private string _filterText;
        [ObservableProperty] private ImageSource _settingButtonImage;
        [ObservableProperty] private ImageSource _barcodeButtonImage;
        [ObservableProperty] private ImageSource _filterButtonImage;
        [ObservableProperty] private ImageSource _resetFilterButtonImage;

        public event EventHandler<OrderRowEventArgs> RowAdded;
        /// <summary>
        /// Row last updated by a successful ProcessBarcode. It starts as an empty model, so it is
        /// never null before the first booking.
        /// </summary>
        public ItemOrderDetailModel DetailAdded { get; private set; } = new ItemOrderDetailModel();


        // ++ CONSTRUCTORS ++
        public ItemOrdersItemViewModel(ContentPage page)
        {
            // Used to show alerts, to push pages, and by the swipe handler, which casts it to
            // ItemOrdersItemView to end the swipe.
            this._page = page;

            // Both collections start empty so filtering and binding work before Read has loaded
            // anything.
            this._source = new ObservableCollection<ItemOrderDetailModel>();
            this.Details = new ObservableCollection<ItemOrderDetailModel>();
            this.ValidationReason = string.Empty;

            this.SettingButtonImage = ImageSource.FromFile("sortfilter.png");
            this.BarcodeButtonImage = ImageSource.FromFile("barcode.png");
            this.ResetFilterButtonImage = ImageSource.FromFile("sortfilter_reset.png");
            this.FilterButtonImage = ImageSource.FromFile("sortfilter.png");

            // Opens the delivery page for a tapped row, unless the row's order is already closed,
            // in which case only an alert is shown.
            this.TapCommand = new Command<ItemTapCommandContext>(async (parameter) =>
            {
                try
                {
                    ItemOrderDetailModel detail = parameter.Item as ItemOrderDetailModel;
                    if (detail.IsOrderClosed)
                    {
                        await this._page.DisplayAlert(App.ObmenoApp.ProductName, "L'ordine selezionato è gia stato chiuso.", "Ok");
                        return;
                    }

                    ItemDeliveryMode1View itemDeliveryMode1View = new ItemDeliveryMode1View();
                    // Subscribed before the page is pushed so that, whenever the delivery page
                    // closes, the row's delivered quantity, pieces, parcels and pallets and the
                    // header's delivered quantity for the whole item are reloaded from the server.
                    itemDeliveryMode1View.Disappearing += async (sender, args) =>
                    {
                        try
                        {
                            ItemOrderDetailModel detail_updated = await App.CompanyService.GetOrderDetailByItemAsync(detail.DeliveryGuid, detail.OrderGuid, detail.OrderRowGuid);
                            detail.DeliveryQuantity = detail_updated.DeliveryQuantity;
                            detail.DeliveryPieces = detail_updated.DeliveryPieces;
                            detail.DeliveryParcels = detail_updated.DeliveryParcels;
                            detail.DeliveryPallets = detail_updated.DeliveryPallets;

                            this.Header.DeliveryQuantity = (await App.CompanyService.GetOrderByItemAsync(this.Header.DeliveryGuid, this.Header.WarehouseItemCode)).DeliveryQuantity;
                        }
                        catch (Exception exception)
                        {
                            await this._page.DisplayAlert(App.ObmenoApp.ProductName, exception.Message, "OK");
                        }
                    };
                    // Initialize runs before the push, so the page has the header and row when it
                    // appears; unlike the swipe pages, no Read is awaited here.
                    itemDeliveryMode1View.Initialize(this.Header, detail);
                    await this._page.Navigation.PushAsync(itemDeliveryMode1View);
                }
                catch (Exception exception)
                {
                    await this._page.DisplayAlert(App.ObmenoApp.ProductName, exception.Message, "OK");
                }
            });

            // Routes a completed swipe by distance: 70 or more to the right opens the per-item
            // delivery page, 70 or more to the left opens the delivery rows page, and anything in
            // between opens nothing. For example, an offset of 45 falls through both tests and
            // only ends the swipe. When nothing throws, the swipe is then closed through the
            // page's ListView.
            this.SwipeCompleteCommand = new Command<ItemSwipeCompletedCommandContext>(async (parameter) =>
            {
                try
                {
                    if (parameter.Offset >= 70.0)
                    {
                        ItemOrderDetailModel detail = parameter.Item as ItemOrderDetailModel;

                        ItemDeliveryMode2View itemDeliveryMode2View = new ItemDeliveryMode2View();
                        // The page is set up with the header and row before its view model reads,
                        // and both happen before the push.
                        itemDeliveryMode2View.InitializeByItem(this.Header, detail);
                        // As in the tap handler, a failing reload is shown to the user.
                        itemDeliveryMode2View.Disappearing += async (sender, args) =>
                        {
                            try
                            {
                                Guid deliveryGuid = detail.DeliveryGuid;
                                Guid orderGuid = detail.OrderGuid;
                                Guid orderRowGuid = detail.OrderRowGuid;
                                ItemOrderDetailModel detail_updated = await App.CompanyService.GetOrderDetailByItemAsync(deliveryGuid, orderGuid, orderRowGuid);

                                detail.DeliveryQuantity = detail_updated.DeliveryQuantity;
                                detail.DeliveryPieces = detail_updated.DeliveryPieces;
                                detail.DeliveryParcels = detail_updated.DeliveryParcels;
                                detail.DeliveryPallets = detail_updated.DeliveryPallets;

                                this.Header.DeliveryQuantity = (await App.CompanyService.GetOrderByItemAsync(this.Header.DeliveryGuid, this.Header.WarehouseItemCode)).DeliveryQuantity;
                            }
                            catch (Exception exception)
                            {
                                await this._page.DisplayAlert(App.ObmenoApp.ProductName, exception.Message, "OK");
                            }
                        };
                        // The page's data is loaded before it is pushed, so it appears already
                        // filled.
                        await itemDeliveryMode2View.ViewModel.Read();
                        await this._page.Navigation.PushAsync(itemDeliveryMode2View);
                    }
                    else if (parameter.Offset <= -70.0)
                    {
                        ItemOrderDetailModel detail = parameter.Item as ItemOrderDetailModel;

                        // Left swipe: shows the delivery rows already booked for this order row.
                        OrderDeliveryRowsView orderDeliveryRowView = new OrderDeliveryRowsView();
                        orderDeliveryRowView.Initialize(this.Header, detail);
                        orderDeliveryRowView.Disappearing += async (sender, args) =>
                        {
                            try
                            {
                                Guid deliveryGuid = detail.DeliveryGuid;
                                Guid orderGuid = detail.OrderGuid;
                                Guid orderRowGuid = detail.OrderRowGuid;
                                var detail_updated = await App.CompanyService.GetOrderDetailByItemAsync(deliveryGuid, orderGuid, orderRowGuid);

                                detail.DeliveryQuantity = detail_updated.DeliveryQuantity;
                                detail.DeliveryPieces = detail_updated.DeliveryPieces;
                                detail.DeliveryParcels = detail_updated.DeliveryParcels;
                                detail.DeliveryPallets = detail_updated.DeliveryPallets;

                                this.Header.DeliveryQuantity = (await App.CompanyService.GetOrderByItemAsync(this.Header.DeliveryGuid, this.Header.WarehouseItemCode)).DeliveryQuantity;
                            }
                            catch (Exception exception)
                            {
                                await this._page.DisplayAlert(App.ObmenoApp.ProductName, exception.Message, "OK");
                            }
                        };
                        // Same order as the right swipe: read first, then push.
                        await orderDeliveryRowView.ViewModel.Read();
                        await this._page.Navigation.PushAsync(orderDeliveryRowView);
                    }
                    ((ItemOrdersItemView)this._page).ListView.EndItemSwipe(false);
                }
                catch (Exception exception)
                {
                    await this._page.DisplayAlert(App.ObmenoApp.ProductName, exception.Message, "OK");
                }
            });

            // Opens the sort and filter settings page. When it closes, the chosen parameters are
            // saved to the app settings, the filter icon is refreshed, and the list is rebuilt
            // with the current text filter.
            this.GoToSettingsPageCommand = new Command(() =>
            {
                try
                {
                    this.IsBusy = true;

                    ItemOrdersItemSettingsView filterView = new ItemOrdersItemSettingsView();
                    filterView.Disappearing += (object sender, EventArgs e) =>
                    {
                        try
                        {
                            // Read on every disappearance, so the settings are saved again each
                            // time the page hides.
                            ItemUserFilterDetailModel filterParams = filterView.ViewModel.GetFilterParams();
                            App.AppSettings.ItemFilterDetailSettings.Update(filterParams);
                            this.FilterButtonImage = App.AppSettings.ItemFilterDetailSettings.FilterButtonImage;
                            this.ApplyFilters(this.FilterText);
                        }
                        catch (Exception exception)
                        {
                            this._page.DisplayAlert(App.ObmenoApp.ProductName, exception.Message, "OK");
                        }
                    };

                    // Fills the settings page from the stored settings, so it opens showing the
                    // current choices.
                    filterView.Initialize(App.AppSettings.ItemFilterDetailSettings);

                    this._page.Navigation.PushAsync(filterView);
                }
                catch (Exception exception)
                {
                    this._page.DisplayAlert(App.ObmenoApp.ProductName, exception.Message, "OK");
                }
                finally
                {
                    this.IsBusy = false;
                }
            });

            // Clears the stored filters and the text filter, then reloads the rows from the server
            // and rebuilds Details with the reset settings.
            this.ResetFilterCommand = new Command(async () =>
            {
                try
                {
                    this.IsBusy = true;

                    App.AppSettings.ItemFilterDetailSettings.ResetFilter();
                    // Changing FilterText triggers OnPropertyChanged, which filters the old
                    // _source once before the reload below.
                    FilterText = string.Empty;
                    this.FilterButtonImage = App.AppSettings.ItemFilterDetailSettings.FilterButtonImage;

                    // Fresh server data replaces _source here, so rows added or changed elsewhere
                    // show up after a reset.
                    this._source = await App.CompanyService.GetOrderDetailsByItemAsync(this.Header.DeliveryGuid, this.Header.WarehouseItemCode);
                    this.Details = new ObservableCollection<ItemOrderDetailModel>(this._source);
                    this.ApplyFilters();
                }
                catch (Exception exception)
                {
                    await this._page.DisplayAlert(App.ObmenoApp.ProductName, exception.Message, "OK");
                }
                finally
                {
                    this.IsBusy = false;
                }
            });

            // Pushes the barcode entry page modally and, when it closes with Ok, processes the
            // typed barcode against this item's rows.
            this.GoToEntryBarcodeCommand = new Command(async () =>
            {
                EntryBarcodePage entryBarcode = new EntryBarcodePage();
                entryBarcode.Disappearing += async (sender, e) =>
                {
                    try
                    {
                        // Any other dialog result, such as a cancel, ignores the barcode.
                        if (entryBarcode.ViewModel.DialogResult == DialogResultType.Ok)
                        {
                            // Kept in EntryBarcode so the last typed barcode stays readable after
                            // the dialog is gone.
                            this.EntryBarcode = entryBarcode.ViewModel.Barcode;
                            bool result = await ProcessBarcode(this.EntryBarcode);
                            if (!result)
                            {
                                await this._page.DisplayAlert(App.ObmenoApp.ProductName, "Non è stato possibile aggiungere la riga, riga fuori ordine.", "Ok");
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        await this._page.DisplayAlert(App.ObmenoApp.ProductName, exception.Message, "OK");
                    }
                };
                entryBarcode.Initialize();
                await this._page.Navigation.PushModalAsync(entryBarcode);
            });

            this.InitializeControls();

            // The page starts busy; Read clears the flag in its finally block once the rows have
            // loaded.
            this.IsBusy = true;
        }


        // ++ COMMAND PROPERTIES ++
        public ICommand GoToSettingsPageCommand { get; }
        public ICommand GoToEntryBarcodeCommand { get; }
        public ICommand TapCommand { get; }
        public ICommand SwipeCompleteCommand { get; }
        public ICommand ResetFilterCommand { get; }


        // ++ PUBLIC METHODS ++
        public ObmenoBarcode EntryBarcode { get; private set; }
        /// <summary>
        /// Syncs the filter icon with the stored settings, which the settings page and the reset
        /// command may have changed.
        /// </summary>
        public void Initialize()
        {
            this.FilterButtonImage = App.AppSettings.ItemFilterDetailSettings.FilterButtonImage;
        }
        /// <summary>
        /// Loads the page for one header: it copies the header's code, description and order count
        /// into bound properties, fetches that item's rows for the delivery, then filters and sorts
        /// them. Any error is shown on the application's main page rather than thrown, and IsBusy
        /// is cleared on every path.
        /// </summary>
        public async Task Read(ItemOrderHeaderModel header)
        {
            try
            {
                this.IsBusy = true;

                this.Header = header;
                this.WarehouseItemCode = this.Header.WarehouseItemCode;
                this.WarehouseItemDescription = this.Header.WarehouseItemDescription;
                this.OrdersCount = this.Header.OrdersCount;

                // The rows are keyed by the header's delivery and warehouse item code.
                this._source = await App.CompanyService.GetOrderDetailsByItemAsync(this.Header.DeliveryGuid, this.Header.WarehouseItemCode);
                this.Details = new ObservableCollection<ItemOrderDetailModel>(this._source);
                // The empty-text overload is used, so FilterText is not applied here; only the
                // state filter and the sort are.
                this.ApplyFilters();
            }
            catch (Exception exception)
            {
                await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(App.ObmenoApp.ProductName, exception.Message, "Ok");
            }
            finally { this.IsBusy = false; }
        }

        /// <summary>
        /// Returns true when the barcode may be booked, and otherwise false with ValidationReason
        /// explaining why. In None mode only the barcode format is checked, while Blocking and
        /// NotBlocking also ask the server whether enough quantity is available. Errors are shown,
        /// then returned as false.
        /// </summary>
        public async Task<bool> IsValidRow(ObmenoBarcode barcode)
        {
            try
            {
                // A barcode for which IsObmenoBarcode() is false is rejected here, before any
                // availability lookup.
                if (!barcode.IsObmenoBarcode())
                {
                    this.ValidationReason = "Il codice a barre non è valido per il sistema OBMENO.";
                    return false;
                }

                // Blocking and NotBlocking run the same availability query and differ only in the
                // message; ProcessBarcode uses the mode to decide between a plain alert and a
                // yes/no prompt.
                switch (this.Header.CheckExistQuantityMode)
                {
                    case DetailCheckExistQuantityModeType.None:
                        this.ValidationReason = string.Empty;
                        break;
                    case DetailCheckExistQuantityModeType.Blocking:
                        {
                            // The availability check is keyed on the raw barcode string, not on
                            // the order row.
                            var quantityAvailable = await App.CompanyService.GetAvailableQuantityDeliveryByBarcode(barcode.BarcodeString);
                            if (quantityAvailable.IsAvailableQuantity() == false)
                            {
                                this.ValidationReason = "Quantità disponibile non sufficiente.";
                                return false;
                            }
                            else { break; }
                        }
                    case DetailCheckExistQuantityModeType.NotBlocking:
                        {
                            var quantityAvailable = await App.CompanyService.GetAvailableQuantityDeliveryByBarcode(barcode.BarcodeString);
                            if (quantityAvailable.IsAvailableQuantity() == false)
                            {
                                this.ValidationReason = "Quantità disponibile non sufficiente. Vuoi proseguire?";
                                return false;
                            }
                            else { break; }
                        }
                    default:
                        this.ValidationReason = string.Empty;
                        break;
                };
            }
            catch (Exception exception)
            {
                await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(App.ObmenoApp.ProductName, exception.Message, "Ok");
                // A failing availability lookup is a failed check, with the error as its reason.
                this.ValidationReason = exception.Message;
                return false;
            }
            // Reached only after a passed check.
            this.ValidationReason = string.Empty;
            return true;
        }
        /// <summary>
        /// Books a barcode against this item and returns true only when the server adds a row. The
        /// steps run in order: choose the target row, validate, post, then refresh that row in
        /// place. Every failure path returns false, and IsBusy is cleared on all of them.
        /// </summary>
        public async Task<bool> ProcessBarcode(ObmenoBarcode barcode)
        {
            try
            {
                this.IsBusy = true;

                // With no loaded rows there is no order to book against, so nothing is posted.
                if (TryGetOrderToDelivery(out ItemOrderDetailModel order) == false)
                {
                    return false;
                }

                // Only the delivery and order of the chosen row are sent; the server response says
                // which order row was actually added to.
                Guid deliveryGuid = order.DeliveryGuid;
                Guid orderGuid = order.OrderGuid;

                // When validation fails, the mode decides the outcome: None books anyway, Blocking
                // stops after the alert, NotBlocking books only if the user answers yes, and any
                // other mode stops silently.
                if (await IsValidRow(barcode) == false)
                {
                    switch (Header.CheckExistQuantityMode)
                    {
                        case DetailCheckExistQuantityModeType.None:
                            break;
                        case DetailCheckExistQuantityModeType.Blocking:
                            await this._page.DisplayAlert(App.ObmenoApp.ProductName, ValidationReason, "Ok");
                            return false;
                        case DetailCheckExistQuantityModeType.NotBlocking:
                            bool result = await this._page.DisplayAlert(App.ObmenoApp.ProductName, ValidationReason, "Si", "No");
                            if (result == false) { return false; }
                            break;
                        default:
                            return false;
                    }
                }

                // With None mode, IsValidRow fails only for a barcode that is not an OBMENO
                // barcode or for a thrown error, and the barcode is still posted here.
                ServiceResponseModel response = await App.CompanyService.TryDeliveryBarcode(deliveryGuid, orderGuid, barcode.BarcodeString);

                if (response.RowAdded)
                {
                    // Reloaded by the row GUID from the response, not by the row chosen above,
                    // since the server may book on a different row of the order.
                    ItemOrderDetailModel detail_updated = await App.CompanyService.GetOrderDetailByItemAsync(deliveryGuid, orderGuid, response.OrderRowGuid);
                    // Looks the row up in _source, the unfiltered rows, so a row hidden by the
                    // current filters is updated too (Details holds the same row objects).
                    this.DetailAdded = this._source.FirstOrDefault(d => d.OrderRowGuid == detail_updated.OrderRowGuid);
                    // Updates the existing object instead of replacing it, so both Details and
                    // _source show the new delivered amounts without a rebuild.
                    this.DetailAdded.UpdateDeliveryQuantity(detail_updated);
                    return true;
                }
            }
            catch (Exception exception)
            {
                await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(App.ObmenoApp.ProductName, exception.Message, "Ok");
            }
            finally { this.IsBusy = false; }
            // Reached when the server reports no row added, or after an error.
            return false;
        }
        public void InitializeControls()
        {

        }


        // ++ PRIVATE METHODS ++
        public void ApplyFilters()
        {
            // Shortcut that passes an empty text, which skips text filtering and keeps all of
            // _source before the state filter and sort.
            this.ApplyFilters(string.Empty);
        }
        /// <summary>
        /// Rebuilds Details in a fixed order: first the text match against _source, then the
        /// order-state filter, then the sort. Each step works on a new list, and Details is
        /// replaced as a whole.
        /// </summary>
        public void ApplyFilters(string filter)
        {
            this.IsBusy = true;

            List<ItemOrderDetailModel> list = this.ApplyTextFilter(filter);
            list = this.ApplyOrdersFilter(list);
            list = this.ApplyOrdersSorting(list);
            this.Details = new ObservableCollection<ItemOrderDetailModel>(list);

            this.IsBusy = false;
        }
        /// <summary>
        /// Matches the text case-insensitively, by upper-casing both sides, against customer, full
        /// document number, place and first carrier. A row is kept if any one field matches. For
        /// example, with StartWith mode the text "ros" becomes "ROS" and keeps a row whose customer
        /// is "Rossi". Contains mode matches anywhere inside a field.
        /// </summary>
        private List<ItemOrderDetailModel> ApplyTextFilter(string filter)
        {
            // Before any load, or if a server call left _source null, the result is an empty list
            // rather than an exception.
            if (this._source == null) { return new List<ItemOrderDetailModel>(); }
            // An empty text returns a copy of all rows, so the later steps never change _source
            // itself.
            if (string.IsNullOrEmpty(filter)) { return this._source.ToList(); }
            filter = filter.ToUpper();
            // The match mode comes from an enterprise setting; an unknown mode applies no text
            // filtering.
            switch (App.ObmenoApp.EnterpriseSettings.GetValue<TextFilterModeType>("ind_textfilter_mode"))
            {
                case TextFilterModeType.StartWith:
                    return this._source.Where(detail =>
                        detail.Customer.ToUpper().StartsWith(filter) ||
                        detail.FullDocumentNumber.ToUpper().StartsWith(filter) ||
                        detail.Place.ToUpper().StartsWith(filter) ||
                        detail.Carrier1.ToUpper().StartsWith(filter))
                        .ToList();
                case TextFilterModeType.Contains:
                    return this._source.Where(detail =>
                        detail.Customer.ToUpper().Contains(filter) ||
                        detail.FullDocumentNumber.ToUpper().Contains(filter) ||
                        detail.Place.ToUpper().Contains(filter) ||
                        detail.Carrier1.ToUpper().Contains(filter)).ToList();
                default:
                    return this._source.ToList();
            }
        }
        /// <summary>
        /// Filters by the stored mode code: "A" keeps every row, "E" keeps rows whose delivery
        /// state is "E" or "S", and "I" keeps rows whose state is "I" or "P". Any other code keeps
        /// every row.
        /// </summary>
        private List<ItemOrderDetailModel> ApplyOrdersFilter(List<ItemOrderDetailModel> list)
        {
            switch (App.AppSettings.ItemFilterDetailSettings.OrdersFilterModeCode)
            {
                case "A": return list;
                case "E": return list.Where(detail => detail.DeliveryState.Equals("E") || detail.DeliveryState.Equals("S")).ToList();
                case "I": return list.Where(detail => detail.DeliveryState.Equals("I") || detail.DeliveryState.Equals("P")).ToList();
                default: return list;
            }
        }
        /// <summary>
        /// Sorts ascending on the one key chosen in the settings. OrderBy is stable, so rows with
        /// equal keys keep the order they came in.
        /// </summary>
        private List<ItemOrderDetailModel> ApplyOrdersSorting(List<ItemOrderDetailModel> list)
        {
            switch (App.AppSettings.ItemFilterDetailSettings.SortingMode)
            {
                case OrdersSortingModeByCustomerType.ByPlace: return list.OrderBy(detail => detail.Place).ToList();
                case OrdersSortingModeByCustomerType.ByDeliveryQuantity: return list.OrderBy(detail => detail.DeliveryQuantity).ToList();
                case OrdersSortingModeByCustomerType.ByOrderQuantity: return list.OrderBy(detail => detail.OrderQuantity).ToList();
                case OrdersSortingModeByCustomerType.ByCustomer: return list.OrderBy(detail => detail.Customer).ToList();
                case OrdersSortingModeByCustomerType.ByOrderNumber: return list.OrderBy(detail => detail.Number).ToList();
                // With no known sort mode, the server's order from _source is kept.
                default: return list;
            }
        }
        /// <summary>
        /// Picks the row a barcode is booked against: the first row in server order whose
        /// DeliveryLevel is below 100, or else the last row. For example, levels 100, 40, 0 give
        /// the second row, and levels 100, 100 give the last row. False is returned only when
        /// _source is empty.
        /// </summary>
        private bool TryGetOrderToDelivery(out ItemOrderDetailModel order)
        {
            // _source is searched, not Details, so the choice does not depend on the current
            // filters or sort.
            foreach (ItemOrderDetailModel detail in this._source)
            {
                if (detail.DeliveryLevel < 100)
                {
                    order = detail;
                    return true;
                }
            }

            // Every row is at level 100 or above, so the last row is taken.
            ItemOrderDetailModel lastItem = this._source.LastOrDefault();
            if (lastItem != null)
            {
                order = lastItem;
                return true;
            }

            // Out parameters must be assigned even on failure.
            order = null;
            return false;
        }


        // ++ OVERRIDES ++
        protected override void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The base call runs first so that listeners see the FilterText change before the list
            // is rebuilt.
            base.OnPropertyChanged(e);
            // Every change to FilterText, whether from the search box or from the reset command,
            // immediately refilters the list.
            if (e.PropertyName == "FilterText") { this.ApplyFilters(this.FilterText); }
        }
    }
}

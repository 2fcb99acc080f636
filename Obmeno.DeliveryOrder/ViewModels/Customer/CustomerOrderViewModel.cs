using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Obmeno.DeliveryOrder.Models;
using Obmeno.DeliveryOrder.Models.Customer;
using Obmeno.DeliveryOrder.Views;
using Obmeno.DeliveryOrder.Views.Customer;
using Obmeno.Fwk.Business.Barcodes;
using Obmeno.Fwk.Enumerates;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Telerik.XamarinForms.DataControls.ListView.Commands;
using Xamarin.Forms;

namespace Obmeno.DeliveryOrder.ViewModels.Customer
{
    /// <summary>
    /// ViewModel of CustomerOrderView.
    /// </summary>
    public partial class CustomerOrderViewModel : ObservableObject
    {
        #region Private Members

        /// <summary>
        /// Full, unfiltered row list from the last service read. Every filter starts from this
        /// list, while Details holds only the filtered and sorted view.
        /// </summary>
        private ObservableCollection<CustomerOrderDetailModel> _source;
        private ContentPage _page;

        #endregion Private Members

        #region Public Properties

        /// <summary>
        /// DetailAdded
        /// </summary>
        public CustomerOrderDetailModel DetailAdded { get; private set; } = new CustomerOrderDetailModel();

        /// <summary>
        /// Current Header.
        /// </summary>
        [ObservableProperty]
        private CustomerOrderHeaderModel header;

        /// <summary>
        /// Busy indicator.
        /// </summary>
        [ObservableProperty]
        private bool _isBusy;

        /// <summary>
        /// Customer
        /// </summary>
        [ObservableProperty]
        private string _customer;

        /// <summary>
        /// Place
        /// </summary>
        [ObservableProperty]
        private string _place;

        /// <summary>
        /// Carrier1
        /// </summary>
        [ObservableProperty]
        private string _carrier1;

        /// <summary>
        /// FullDocumentNumber
        /// </summary>
        [ObservableProperty]
        private string _fullDocumentNumber;

        /// <summary>
        /// Filter string to apply against the Order Rows.
        /// </summary>
        [ObservableProperty]
        private string _filterText;

        /// <summary>
        /// Gets a list of order rows containgin all of the CustomerOrderErpDetails.
        /// </summary>
        [ObservableProperty]
        private ObservableCollection<CustomerOrderDetailModel> _details;

        /// <summary>
        /// ValidationReason
        /// </summary>
        [ObservableProperty]
        private string _validationReason;

        /// <summary>
        /// FilterButtonImage
        /// </summary>
        [ObservableProperty]
        private ImageSource _filterButtonImage;

        /// <summary>
        /// FilterModeButtonImage
        /// </summary>
        [ObservableProperty]
        private ImageSource _filterModeButtonImage;

        /// <summary>
        /// EntryBarcode
        /// </summary>
        public ObmenoBarcode EntryBarcode { get; private set; }

        /// <summary>
        /// BarcodeButtonImage
        /// </summary>
        public ImageSource BarcodeButtonImage { get => ImageSource.FromFile("barcode.png"); }

        #endregion Public Properties

        #region Public Commands

        /// <summary>
        /// GoToSettingsPageCommand event handler.
        /// </summary>
        public ICommand GoToSettingsPageCommand { get; }

        /// <summary>
        /// ResetFilterCommand event handler.
        /// </summary>
        public ICommand ResetFilterCommand { get; }

        /// <summary>
        /// SwipeCompleteCommand event handler.
        /// </summary>
        public ICommand SwipeCompleteCommand { get; }

        /// <summary>
        /// TapCommand event handler.
        /// </summary>
        public ICommand TapCommand { get; }

        /// <summary>
        /// GoToEntryBarcodeCommand event handler.
        /// </summary>
        public ICommand GoToEntryBarcodeCommand { get; }

        /// <summary>
        /// ChangeFilterModeCommand event handler.
        /// </summary>
        [RelayCommand]
        public void ChangeFilterMode()
        {
            // The mode must change before the two images are read back, because both images come
            // from the settings after the change.
            App.AppSettings.CustomerFilterDetailSettings.SetFilterMode();
            FilterButtonImage = App.AppSettings.CustomerFilterDetailSettings.FilterButtonImage;
            FilterModeButtonImage = App.AppSettings.CustomerFilterDetailSettings.FilterModeButtonImage;
            // The rows follow the new state filter at once, with the search text kept.
            ApplyFilter(FilterText);
        }

        #endregion Public Commands

        #region Constructor

        /// <summary>
        /// Default constructor.
        /// </summary>
        public CustomerOrderViewModel(ContentPage page)
        {
            _page = page;

            _source = new ObservableCollection<CustomerOrderDetailModel>();

            Details = new ObservableCollection<CustomerOrderDetailModel>();
            // Start with an empty reason so a binding never shows null before the first barcode
            // check.
            ValidationReason = string.Empty;

            // The images come from the shared settings, so a filter set on an earlier visit shows
            // as active here too.
            FilterButtonImage = App.AppSettings.CustomerFilterDetailSettings.FilterButtonImage;
            FilterModeButtonImage = App.AppSettings.CustomerFilterDetailSettings.FilterModeButtonImage;

            // Commands
            GoToSettingsPageCommand = new Command(ExecuteGoToSettingsPageCommand);
            ResetFilterCommand = new Command(ExecuteResetFilterCommand);
            SwipeCompleteCommand = new Command<ItemSwipeCompletedCommandContext>(ExecuteSwipeCompleteCommand);
            TapCommand = new Command<ItemTapCommandContext>(ExecuteTapCommand);
            GoToEntryBarcodeCommand = new Command(ExecuteGoToEntryBarcodeCommand);
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// Initialize the view model.
        /// </summary>
        public void Initialize()
        {
            // A new instance drops the reference to the last row touched by a barcode, so it no
            // longer refers to a row from a previous order.
            DetailAdded = new CustomerOrderDetailModel();
            FilterButtonImage = App.AppSettings.CustomerFilterDetailSettings.FilterButtonImage;
        }

        public async Task Read()
        {
            // Re-reads the header already held. Header must have been set by the overload below,
            // or its properties are dereferenced on null.
            await Read(Header);
        }

        /// <summary>
        /// Read data from remote service.
        /// </summary>
        public async Task Read(CustomerOrderHeaderModel header)
        {
            try
            {
                this.IsBusy = true;
                // Header is assigned before the service call, so the labels and later commands use
                // this header even if the call throws.
                this.Header = header;

                this.Customer = Header.Customer;
                this.Place = Header.Place;
                this.FullDocumentNumber = Header.FullDocumentNumber;
                this.Carrier1 = Header.Carrier1;
                // This replaces the source, so rows added by earlier scans come back with their
                // current quantities.
                this._source = await App.CompanyService.GetOrderDetailsByCustomerAsync(this.Header.DeliveryGuid, this.Header.OrderGuid);
                // Details is filled unfiltered first, then replaced at once by ApplyFilters with
                // the filtered and sorted list.
                this.Details = new ObservableCollection<CustomerOrderDetailModel>(_source);
                // This applies the settings filters and sorting with the FilterText still set.
                this.ApplyFilter(this.FilterText);
            }
            catch (Exception ex)
            {
                // Errors are shown to the user and not rethrown, so callers awaiting Read always
                // continue.
                await _page.DisplayAlert(App.ObmenoApp.ProductName, ex.Message, "Ok");
            }
            finally
            {
                // Runs on success and on failure, so the busy indicator never stays on after a
                // failed read.
                this.IsBusy = false;
            }
        }

        /// <summary>
        /// Check barcode.
        /// </summary>
        public async Task<bool> IsValidRow(ObmenoBarcode barcode)
        {
            try
            {
                this.IsBusy = true;

                // Verifica se il barcode è valido per il sistema OBMENO.
                if (!barcode.IsObmenoBarcode())
                {
                    this.ValidationReason = "Codice a barre non valido per il sistema OBMENO";
                    return false;
                }

                // Verifica modalità di controllo quantità disponibile.
                switch (this.Header.CheckExistQuantityMode)
                {
                    // Nessun controllo.
                    case DetailCheckExistQuantityModeType.None:
                        {
                            this.ValidationReason = string.Empty;
                            break;
                        }

                    // Controllo bloccante della quantità disponibile.
                    case DetailCheckExistQuantityModeType.Blocking:
                        {
                            // Verifica se la quantità disponibile per il codice a barre è sufficiente.
                            var stockInfo = await App.CompanyService.GetAvailableQuantityDeliveryByBarcode(barcode.BarcodeString);
                            // Blocking mode: an insufficient quantity rejects the row, and
                            // ProcessBarcode shows the reason with a single Ok.
                            if (!stockInfo.IsAvailableQuantity())
                            {
                                this.ValidationReason = "Quantità disponibile non sufficiente.";
                                return false;
                            }
                            break;
                        }

                    // Controllo non bloccante della quantità disponibile.
                    case DetailCheckExistQuantityModeType.NotBlocking:
                        {
                            // Verifica se la quantità disponibile per il codice a barre è sufficiente.
                            var stockInfo = await App.CompanyService.GetAvailableQuantityDeliveryByBarcode(barcode.BarcodeString);
                            // Non-blocking mode returns false with a question as the reason, so
                            // ProcessBarcode can ask Si/No and go on if confirmed.
                            if (!stockInfo.IsAvailableQuantity())
                            {
                                this.ValidationReason = "Quantità disponibile non sufficiente. Vuoi proseguire?";
                                return false;
                            }

                            break;
                        }

                    // Unknown modes behave like None and pass the row.
                    default:
                        {
                            this.ValidationReason = string.Empty;
                            break;
                        }
                }
            }

            catch (Exception ex)
            {
                // A failed availability lookup rejects the row like an insufficient quantity.
                await _page.DisplayAlert(App.ObmenoApp.ProductName, ex.Message, "Ok");
                this.ValidationReason = ex.Message;
                return false;
            }
            finally
            {
                this.IsBusy = false;
            }
            // Reached when no check rejected the row. The reason is cleared so an earlier
            // rejection text does not remain on screen.
            this.ValidationReason = string.Empty;
            return true;
        }

        /// <summary>
        /// Process barcode.
        /// </summary>
        public async Task<bool> ProcessBarcode(ObmenoBarcode barcode)
        {
            try
            {
                this.IsBusy = true;
                // The ids are copied before any await, so the service calls below use the order
                // that was open when the scan started.
                Guid deliveryGuid = this.Header.DeliveryGuid;
                Guid orderGuid = this.Header.OrderGuid;

                var isChecked = await IsValidRow(barcode);
                // False here can also mean the barcode failed the format check, not only the
                // quantity check: that is refused as in the blocking mode, whatever the order's mode.
                if (!isChecked)
                {
                    // Verifica modalità di controllo quantità disponibile.
                    switch (barcode.IsObmenoBarcode() ? this.Header.CheckExistQuantityMode : DetailCheckExistQuantityModeType.Blocking)
                    {
                        // Nessun controllo.
                        case DetailCheckExistQuantityModeType.None:
                            break;
                        // Controllo bloccante della quantità disponibile.
                        case DetailCheckExistQuantityModeType.Blocking:
                            {
                                await _page.DisplayAlert(App.ObmenoApp.ProductName, ValidationReason, "Ok");
                                return false;
                            }

                        // Controllo non bloccante della quantità disponibile.
                        case DetailCheckExistQuantityModeType.NotBlocking:
                            {
                                // The alert with Si/No returns true for Si. Only No stops the
                                // delivery.
                                var confirm = await _page.DisplayAlert(App.ObmenoApp.ProductName, ValidationReason, "Si", "No");
                                if (!confirm)
                                {
                                    return false;
                                }

                                break;
                            }

                        // Modes not listed here never record the barcode when the check failed.
                        default:
                            {
                                return false;
                            }
                    }
                }

                // Verifica se il barcode rappresenta un ordine già presente nel sistema.
                ServiceResponseModel response = await App.CompanyService.TryDeliveryBarcode(deliveryGuid, orderGuid, barcode.BarcodeString);
                if (response.RowAdded)
                {
                    // Determina la modalità di ordinamento selezionata.
                    OrdersSortingModeByItemType mode = App.AppSettings.CustomerFilterDetailSettings.SortingMode;

                    // For every mode except shelf order, only the changed row is updated in place.
                    // The list is not re-sorted, so under DeliveryQuantity sorting the row keeps
                    // its old position until the next filter pass.
                    switch (mode)
                    {
                        // Aggiorna la sola riga inserita.
                        case OrdersSortingModeByItemType.ByItemCode:
                        case OrdersSortingModeByItemType.ByItemDescription:
                        case OrdersSortingModeByItemType.ByOrderQuantity:
                        case OrdersSortingModeByItemType.ByDeliveryQuantity:
                        case OrdersSortingModeByItemType.ByOrderNumber:
                            {
                                // Determina la riga che è stata inserita.
                                var updated = await App.CompanyService.GetOrderDetailByCustomerAsync(deliveryGuid, orderGuid, response.OrderRowGuid);
                                // The search covers the full source and matches on OrderRowGuid,
                                // so a row hidden by the filters is updated too (Details holds the
                                // same row objects).
                                this.DetailAdded = this._source.FirstOrDefault(d => d.OrderRowGuid == updated.OrderRowGuid);

                                // Updates the current quantity of the row.
                                this.DetailAdded.UpdateDeliveryQuantity(updated);
                                break;
                            }

                        // Ordinamento per scaffale.
                        case OrdersSortingModeByItemType.ByShelfOrder:
                            {
                                // Ricarico la lista aggiornata.
                                await Read();
                                break;
                            }
                    }
                    // True only when the service added a row. Every other path, including
                    // exceptions, falls through to false.
                    return true;
                }
            }
            catch (Exception ex)
            {
                await _page.DisplayAlert(App.ObmenoApp.ProductName, ex.Message, "Ok");
            }
            finally
            {
                this.IsBusy = false;
            }
            return false;
        }

        /// <summary>
        /// Whenever the FilterText changes, the OrderRows will be filtered.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The base call runs first, so bindings see the new FilterText before the list is
            // rebuilt.
            base.OnPropertyChanged(e);

            if (e.PropertyName == nameof(this.FilterText))
            {
                // Every change of FilterText, including the reset to empty, rebuilds Details from
                // the full source.
                this.ApplyFilter(this.FilterText);
            }
        }

        /// <summary>
        /// Inizializzazione dei controlli.
        /// </summary>
        public void InitializeControls()
        {
        }

        /// <summary>
        /// Applica i filtri all'elenco delle righe d'ordine.
        /// </summary>
        public void ApplyFilters()
        {
            // An empty text means no text filter, so only the settings filters and sorting apply.
            ApplyFilter(string.Empty);
        }

        /// <summary>
        /// Filter the list of order rows by the filter
        /// </summary>
        /// <param name="filter"></param>
        public void ApplyFilter(string filter)
        {
            // Mostro il busy indicator.
            this.IsBusy = true;

            // Dalla lista completa delle righe dell'ordine applico il
            // filtro dettagliato utente.
            var appliedSettings = App.AppSettings.CustomerFilterDetailSettings;
            // The text filter always starts from the full source. The filters below each narrow
            // the result, and sorting runs last over what remains.
            List<CustomerOrderDetailModel> list = ApplyTextFilter(filter);

            // Filtra per stato della riga d'ordine.
            list = ApplyOrdersFilter(list, appliedSettings.OrderRowsFilterModeCode);

            // Filtra per categoria merceologica.
            if (!appliedSettings.IsEmptyProductGroupsCode)
            {
                list = ApplyFilterByProductGroup(list, appliedSettings.ProductGroupsCode);
            }

            // Filtra per sotto-categoria merceologica.
            if (!appliedSettings.IsEmptyProductSubGroupCode)
            {
                list = ApplyFilterByProductSubGroup(list, appliedSettings.ProductSubGroupCode);
            }

            // Filtra per linea di prodotto.
            if (!appliedSettings.IsEmptyProductLineCode)
            {
                list = ApplyFilterByProductLine(list, appliedSettings.ProductLineCode);
            }

            // Filtra per classe medica.
            if (!appliedSettings.IsEmptyProductStatisticsGroupCode)
            {
                list = ApplyFilterByProductStatisticGroup(list, appliedSettings.ProductStatisticsGroupCode);
            }

            // Ordina le righe in base alla modalità di ordinamento selezionata.
            list = ApplyItemsSorting(list);

            // Aggiorna la lista visualizzata.
            this.Details = new ObservableCollection<CustomerOrderDetailModel>(list);

            // Nascondo il busy indicator.
            this.IsBusy = false;
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Filtra in base alla stringa inserita dall'utente.
        /// </summary>
        /// <param name="filter">Filtro.</param>
        private List<CustomerOrderDetailModel> ApplyTextFilter(string filter)
        {
            // Before the first read there is no source, so an empty list is returned instead of
            // null.
            if (this._source == null)
            {
                return new List<CustomerOrderDetailModel>();
            }

            // An empty or null filter keeps every row in source order.
            if (string.IsNullOrEmpty(filter))
            {
                return _source.ToList();
            }
            // Both the filter and the row values are upper-cased, so matching ignores case: "ab"
            // matches code "ABC".
            filter = filter.ToUpper();

            // The match mode comes from enterprise settings. StartWith matches the start of the code
            // or description, and Contains matches anywhere. For filter "12" and code "A12",
            // StartWith drops the row and Contains keeps it.
            var filterMode = App.ObmenoApp.EnterpriseSettings.GetValue<TextFilterModeType>("ind_textfilter_mode");
            switch (filterMode)
            {
                case TextFilterModeType.StartWith:
                    return _source
                          .Where(row => row.WarehouseItemCode.ToUpper().StartsWith(filter) || row.WarehouseItemDescription.ToUpper().StartsWith(filter))
                          .ToList();

                case TextFilterModeType.Contains:
                    return _source
                          .Where(row => (row.WarehouseItemCode.ToUpper().Contains(filter)) || (row.WarehouseItemDescription.ToUpper().Contains(filter)))
                          .ToList();
                // An unrecognised mode ignores the text and keeps every row.
                default:
                    return _source.ToList();
            }
        }

        /// <summary>
        /// Applica il filtro per lo stato della riga d'ordine.
        /// </summary>
        /// <param name="list">Lista da filtrare.</param>
        /// <param name="filter">Filtro da applicare.</param>
        private List<CustomerOrderDetailModel> ApplyOrdersFilter(List<CustomerOrderDetailModel> list, string filter)
        {
            // A null or empty list is returned as it is, so later steps get the same object.
            if (list is null || list.Count == 0)
            {
                return list;
            }

            switch (filter)
            {
                // "A" and any unknown code keep all rows.
                case "A":
                    return list;

                // Errata.
                case "E":
                    // "E" and "I" keep only rows whose state equals the code exactly.
                    return list.Where(row => row.OrderRowState.Equals(filter)).ToList();

                // Inserita.
                case "I":
                    return list.Where(row => row.OrderRowState.Equals(filter)).ToList();

                // Shelf
                case "S":
                    // "S" keeps rows with a shelf barcode, whatever their state.
                    return list.Where(row => row.HasShelfBarcode).ToList();

                default:
                    return list;
            }
        }

        /// <summary>
        /// Applica il filtro per categoria merceologica.
        /// </summary>
        /// <param name="list">Lista da filtrare.</param>
        /// <param name="filter">Filtro da applicare.</param>
        private List<CustomerOrderDetailModel> ApplyFilterByProductGroup(List<CustomerOrderDetailModel> list, string filter)
        {
            if (list is null || list.Count == 0)
            {
                return list;
            }

            // The match is exact and case-sensitive. A row whose code is null never matches.
            return list.Where(row => filter.Equals(row.ProductGroupCode)).ToList();
        }

        /// <summary>
        /// Applica il filtro per sotto-categoria merceologica.
        /// </summary>
        /// <param name="list">Lista da filtrare.</param>
        /// <param name="filter">Filtro da applicare.</param>
        private List<CustomerOrderDetailModel> ApplyFilterByProductSubGroup(List<CustomerOrderDetailModel> list, string filter)
        {
            if (list is null || list.Count == 0)
            {
                return list;
            }

            return list.Where(row => filter.Equals(row.ProductSubGroupCode)).ToList();
        }

        /// <summary>
        /// Applica il filtro per linea di prodotto.
        /// </summary>
        /// <param name="list">Lista da filtrare.</param>
        /// <param name="filter">Filtro da applicare.</param>
        private List<CustomerOrderDetailModel> ApplyFilterByProductLine(List<CustomerOrderDetailModel> list, string filter)
        {
            if (list is null || list.Count == 0)
            {
                return list;
            }

            return list.Where(row => filter.Equals(row.ProductLineCode)).ToList();
        }

        /// <summary>
        /// Applica il filtro per classe medica.
        /// </summary>
        /// <param name="list">Lista da filtrare.</param>
        /// <param name="filter">Filtro da applicare.</param>
        private List<CustomerOrderDetailModel> ApplyFilterByProductStatisticGroup(List<CustomerOrderDetailModel> list, string filter)
        {
            if (list is null || list.Count == 0)
            {
                return list;
            }

            return list.Where(row => filter.Equals(row.ProductStatisticsGroupCode)).ToList();
        }

        /// <summary>
        /// Ordina la lista in base alla modalità selezionata.
        /// </summary>
        /// <param name="list">Lista da ordinare.</param>
        private List<CustomerOrderDetailModel> ApplyItemsSorting(List<CustomerOrderDetailModel> list)
        {
            // OrderBy is stable, so rows with equal keys keep their source order. An unknown mode
            // leaves the filtered order unchanged.
            switch (App.AppSettings.CustomerFilterDetailSettings.SortingMode)
            {
                case OrdersSortingModeByItemType.ByItemCode:
                    return list.OrderBy(order => order.WarehouseItemCode).ToList();

                case OrdersSortingModeByItemType.ByItemDescription:
                    return list.OrderBy(order => order.WarehouseItemDescription).ToList();

                case OrdersSortingModeByItemType.ByOrderQuantity:
                    return list.OrderBy(order => order.OrderQuantity).ToList();

                case OrdersSortingModeByItemType.ByDeliveryQuantity:
                    return list.OrderBy(order => order.DeliveryQuantity).ToList();

                case OrdersSortingModeByItemType.ByOrderNumber:
                    return list.OrderBy(order => order.RowNumber).ToList();

                case OrdersSortingModeByItemType.ByShelfOrder:
                    return list.OrderBy(order => order.ShelfOrderNumber).ToList();

                default:
                    return list;
            }
        }

        /// <summary>
        /// ExecuteGoToSettingsPageCommand.
        /// </summary>
        private void ExecuteGoToSettingsPageCommand()
        {
            try
            {
                this.IsBusy = true;

                // Crea una nuova istanza della pagina.
                var page = new CustomerOrderSettingsView();

                // Registra l'evento della pagina utilizzato per determinare
                // se dovrò aggiornare i risultati del filtro utente.
                page.Disappearing += (sender, e) =>
                {
                    if (page.ViewModel.DialogResult == DialogResultType.Ok)
                    {
                        // The images are reread because the settings page may have turned filters on
                        // or off and changed the row-state filter.
                        this.FilterButtonImage = App.AppSettings.CustomerFilterDetailSettings.FilterButtonImage;
                        this.FilterModeButtonImage = App.AppSettings.CustomerFilterDetailSettings.FilterModeButtonImage;
                        // The current search text is kept when the new settings are applied.
                        this.ApplyFilter(this.FilterText);
                    }
                };

                page.Initialize();

                // Naviga verso la pagina CustomerOrderSettingsView.
                _page.Navigation.PushAsync(page);
            }
            catch (Exception ex)
            {
                _page.DisplayAlert(App.ObmenoApp.ProductName, ex.Message, "OK");
            }
            finally
            {
                this.IsBusy = false;
            }
        }

        /// <summary>
        /// ExecuteResetFilterCommand
        /// </summary>
        private async void ExecuteResetFilterCommand()
        {
            try
            {
                this.IsBusy = true;
                // Settings are reset before FilterText is cleared. Clearing the text triggers a
                // filter pass, which must already see the reset settings.
                App.AppSettings.CustomerFilterDetailSettings.ResetFilter();
                this.FilterText = string.Empty;
                this.FilterButtonImage = App.AppSettings.CustomerFilterDetailSettings.FilterButtonImage;
                this.FilterModeButtonImage = App.AppSettings.CustomerFilterDetailSettings.FilterModeButtonImage;
                // A fresh read follows, so the reset also brings in quantities changed elsewhere.
                this._source = await App.CompanyService.GetOrderDetailsByCustomerAsync(this.Header.DeliveryGuid, this.Header.OrderGuid);
                this.Details = new ObservableCollection<CustomerOrderDetailModel>(_source);
                this.ApplyFilters();
            }
            catch (Exception ex)
            {
                await _page.DisplayAlert(App.ObmenoApp.ProductName, ex.Message, "OK");
            }
            finally
            {
                this.IsBusy = false;
            }
        }

        /// <summary>
        /// ExecuteSwipeCompleteCommand.
        /// </summary>
        private async void ExecuteSwipeCompleteCommand(ItemSwipeCompletedCommandContext parameter)
        {
            try
            {
                // Swipe left.
                if (parameter.Offset >= 70)
                {
                    var detail = parameter.Item as CustomerOrderDetailModel;
                    var page = new ItemDeliveryMode2View();
                    page.InitializeByCustomer(this.Header, detail);

                    // After the page closes, the row is refetched and updated in place, and the
                    // header delivery quantity is set to that row's value.
                    page.Disappearing += async (sender, args) =>
                    {
                        try
                        {
                            // Aggiorno la quantità
                            var header = this.Header;
                            CustomerOrderDetailModel updated = await App.CompanyService.GetOrderDetailByCustomerAsync(header.DeliveryGuid, header.OrderGuid, detail.OrderRowGuid);
                            detail.UpdateDeliveryQuantity(updated);
                            this.Header.DeliveryQuantity = updated.DeliveryQuantity;
                        }
                        catch (Exception ex)
                        {
                            await _page.DisplayAlert(App.ObmenoApp.ProductName, ex.Message, "OK");
                        }
                    };

                    // The page's data is read before it is pushed, so it opens already filled.
                    await page.ViewModel.Read();
                    await _page.Navigation.PushAsync(page);
                }

                // Swipe right.
                else if (parameter.Offset <= -70)
                {
                    // The opposite swipe opens the delivery rows page for the same row, with the
                    // same refresh on close.
                    var detail = parameter.Item as CustomerOrderDetailModel;
                    var page = new OrderDeliveryRowsView();
                    page.Initialize(this.Header, detail);

                    page.Disappearing += async (sender, args) =>
                    {
                        try
                        {
                            // Aggiorno la quantità
                            var header = this.Header;
                            CustomerOrderDetailModel updated = await App.CompanyService.GetOrderDetailByCustomerAsync(header.DeliveryGuid, header.OrderGuid, detail.OrderRowGuid);
                            detail.UpdateDeliveryQuantity(updated);
                            this.Header.DeliveryQuantity = updated.DeliveryQuantity;
                        }
                        catch (Exception ex)
                        {
                            await _page.DisplayAlert(App.ObmenoApp.ProductName, ex.Message, "OK");
                        }
                    };

                    await page.ViewModel.Read();
                    await _page.Navigation.PushAsync(page);
                }

                ((CustomerOrderView)_page).ListView.EndItemSwipe(false);
            }
            catch (Exception ex)
            {
                await _page.DisplayAlert(App.ObmenoApp.ProductName, ex.Message, "OK");
            }
        }

        /// <summary>
        /// ExecuteTapCommand.
        /// </summary>
        private async void ExecuteTapCommand(ItemTapCommandContext parameter)
        {
            try
            {
                var detail = parameter.Item as CustomerOrderDetailModel;
                var page = new ItemDeliveryMode1View();
                // The handler is attached before the push, so the refresh runs however the page is
                // closed.
                page.Disappearing += async (sender, args) =>
                {
                    try
                    {
                        // Aggiorno la quantità
                        var header = this.Header;
                        CustomerOrderDetailModel updated = await App.CompanyService.GetOrderDetailByCustomerAsync(header.DeliveryGuid, header.OrderGuid, detail.OrderRowGuid);
                        detail.UpdateDeliveryQuantity(updated);
                        this.Header.DeliveryQuantity = updated.DeliveryQuantity;
                    }
                    catch (Exception ex)
                    {
                        await _page.DisplayAlert(App.ObmenoApp.ProductName, ex.Message, "OK");
                    }
                };

                // The tap opens the page without a prior read, unlike the swipe pages.
                page.Initialize(this.Header, detail);
                await _page.Navigation.PushAsync(page);
            }
            catch (Exception ex)
            {
                await _page.DisplayAlert(App.ObmenoApp.ProductName, ex.Message, "OK");
            }
        }

        /// <summary>
        /// ExecuteGoToEntryBarcodeCommand.
        /// </summary>
        private async void ExecuteGoToEntryBarcodeCommand()
        {
            try
            {
                var page = new EntryBarcodePage();

                // Registra l'evento della pagina utilizzato per elaborare
                // il codice a barre inserito dall'utente.
                page.Disappearing += async (sender, e) =>
                {
                    // Only an Ok result sends the barcode on. A cancelled entry changes
                    // nothing.
                    if (page.ViewModel.DialogResult == DialogResultType.Ok)
                    {
                        // The entered barcode is kept on the view model before processing, so it
                        // stays available after the modal page closes.
                        this.EntryBarcode = page.ViewModel.Barcode;
                        await this.ProcessBarcode(this.EntryBarcode);
                    }
                };

                page.Initialize();

                // Naviga verso la pagina EntryBarcodePage.
                await _page.Navigation.PushModalAsync(page);
            }
            catch (Exception ex)
            {
                await _page.DisplayAlert(App.ObmenoApp.ProductName, ex.Message, "OK");
            }
        }

        #endregion Private Methods
    }
}

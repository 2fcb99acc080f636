/*
 * A view model that shows one order row being delivered and checks and adds a scanned or typed
 * barcode to that delivery. One of the two Initialize overloads must run first: it fixes the mode
 * (by customer or by item), stores the header and detail models, and copies their values into the
 * bound properties. ProcessBarcode then runs a stock check (IsValidRowBy*), which leaves its
 * message in ValidationReason, and either blocks, asks the user or continues, based on the
 * header's CheckExistQuantityMode. If it continues, BarcodeReceivedBy* asks the company service to
 * deliver the barcode and, on success, reloads the detail row and refreshes the shown quantities.
 * GoToEntryBarcodeCommand opens a modal page for manual entry and passes its barcode to
 * ProcessBarcode when that page closes.
 */
using Obmeno.DeliveryOrder.Models.Customer;
using Obmeno.DeliveryOrder.Models.Item;
using Obmeno.Fwk.Business.Barcodes;
using Obmeno.Fwk.Enumerates;
using CommunityToolkit.Mvvm.ComponentModel;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using Obmeno.DeliveryOrder.Views;

namespace Obmeno.DeliveryOrder.ViewModels
{
    public partial class ItemDeliveryMode1ViewModel : ObservableObject
    {
        #region Private members

        /// <summary>
        /// Set only by the Initialize overloads; ProcessBarcode switches on it to choose which
        /// header/detail pair and which check and delivery methods are used.
        /// </summary>
        private ViewModeType _viewMode;
        /// <summary>
        /// Page supplied by the constructor; hosts the alerts and pushes the barcode entry modal.
        /// The BarcodeReceived methods show their exception alerts on Application.Current.MainPage
        /// instead.
        /// </summary>
        private readonly ContentPage _page;

        #endregion

        #region Public properties

        // Header values
        [ObservableProperty]
        private string customer;
        /// <summary>
        /// Each [ObservableProperty] field generates a public property with a capitalized name
        /// (here Place) that raises change notification. The methods below write only those
        /// generated properties, so bound views update.
        /// </summary>
        [ObservableProperty]
        private string place;
        [ObservableProperty]
        private string carrier1;
        [ObservableProperty]
        private string fullDocumentNumber;

        // Detail values
        [ObservableProperty]
        private string itemDescription;
        [ObservableProperty]
        private string itemCode;
        [ObservableProperty]
        private string umCode;
        [ObservableProperty]
        private string orderQuantityFormatted;
        [ObservableProperty]
        private string orderQuantitiesFormatted;
        [ObservableProperty]
        private string deliveryQuantitiesFormatted;
        [ObservableProperty]
        private string deliveryQuantityFormatted;
        [ObservableProperty]
        private string deltaQuantitiesFormatted;
        [ObservableProperty]
        private string deltaQuantityFormatted;
        /// <summary>
        /// Copied as is from whichever detail model is current; refreshed with the other quantity
        /// values after each added row.
        /// </summary>
        [ObservableProperty]
        private decimal deliveryLevel;
        [ObservableProperty]
        private Color deliveryColor;
        [ObservableProperty]
        private Color deliveryStatusColor;
        [ObservableProperty]
        private string orderTraceabilityInfo;

        // Aggiungi Riga
        [ObservableProperty]
        private string validationReason;
        /// <summary>
        /// ValidationReason, just above, holds the message of the last check. ProcessBarcode
        /// displays it after IsValidRowBy* returns false, so every false path of those checks sets
        /// it first.
        /// </summary>
        [ObservableProperty]
        private string barcodeItemDescription;
        /// <summary>
        /// BarcodeItemCode and BarcodeItemDescription are written only after a row is added. In
        /// customer mode they come from the reloaded detail, in item mode from the item header.
        /// </summary>
        [ObservableProperty]
        private string barcodeItemCode;

        #endregion

        #region Constructor

        /// <summary>
        /// Only stores the page and builds the command. The header and detail properties stay null
        /// until an Initialize overload runs, and the check methods dereference them.
        /// </summary>
        public ItemDeliveryMode1ViewModel(ContentPage page)
        {
            _page = page;
            GoToEntryBarcodeCommand = new Command(ExcecuteGoToEntryBarcode);
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Customer mode takes the header values (customer, place, document, carrier) from the
        /// header and the item values from the detail. This is the reverse of the by-item overload.
        /// HeaderItem and DetailItem are left as they were.
        /// </summary>
        public void Initialize(CustomerOrderHeaderModel header, CustomerOrderDetailModel detail)
        {
            _viewMode = ViewModeType.ByCustomer;

            HeaderCustomer = header;
            DetailCustomer = detail;

            // Header values
            Customer = HeaderCustomer.Customer;
            Place = HeaderCustomer.Place;
            FullDocumentNumber = HeaderCustomer.FullDocumentNumber;
            Carrier1 = HeaderCustomer.Carrier1;

            // Detail values
            ItemCode = DetailCustomer.WarehouseItemCode;
            ItemDescription = DetailCustomer.WarehouseItemDescription;
            UmCode = DetailCustomer.UmCode;
            OrderQuantityFormatted = DetailCustomer.OrderQuantityFormatted;
            OrderQuantitiesFormatted = DetailCustomer.OrderQuantitiesFormatted;
            DeliveryQuantityFormatted = DetailCustomer.DeliveryQuantityFormatted;
            DeliveryQuantitiesFormatted = DetailCustomer.DeliveryQuantitiesFormatted;
            DeltaQuantityFormatted = DetailCustomer.DeltaQuantityFormatted;
            DeltaQuantitiesFormatted = DetailCustomer.DeltaQuantitiesFormatted;
            DeliveryLevel = DetailCustomer.DeliveryLevel;
            DeliveryColor = DetailCustomer.DeliveryColor;
            DeliveryStatusColor = DetailCustomer.DeliveryStatusColor;
            OrderTraceabilityInfo = DetailCustomer.TraceabilityInfo;
        }

        /// <summary>
        /// Item mode reads customer, place, document number and carrier from DetailItem, and item
        /// code, description and UM from HeaderItem. The quantities, level, colors and traceability
        /// come from the detail in both modes.
        /// </summary>
        public void Initialize(ItemOrderHeaderModel header, ItemOrderDetailModel detail)
        {
            _viewMode = ViewModeType.ByItem;

            HeaderItem = header;
            DetailItem = detail;

            // Header values
            Customer = DetailItem.Customer;
            Place = DetailItem.Place;
            FullDocumentNumber = DetailItem.FullDocumentNumber;
            Carrier1 = DetailItem.Carrier1;

            // Detail values
            ItemCode = HeaderItem.WarehouseItemCode;
            ItemDescription = HeaderItem.WarehouseItemDescription;
            UmCode = HeaderItem.UmCode;
            OrderQuantityFormatted = DetailItem.OrderQuantityFormatted;
            OrderQuantitiesFormatted = DetailItem.OrderQuantitiesFormatted;
            DeliveryQuantityFormatted = DetailItem.DeliveryQuantityFormatted;
            DeliveryQuantitiesFormatted = DetailItem.DeliveryQuantitiesFormatted;
            DeltaQuantityFormatted = DetailItem.DeltaQuantityFormatted;
            DeltaQuantitiesFormatted = DetailItem.DeltaQuantitiesFormatted;
            DeliveryLevel = DetailItem.DeliveryLevel;
            DeliveryColor = DetailItem.DeliveryColor;
            DeliveryStatusColor = DetailItem.DeliveryStatusColor;
            OrderTraceabilityInfo = DetailItem.TraceabilityInfo;
        }

        /// <summary>
        /// Returns true only when both steps pass. Example in NotBlocking mode with short stock:
        /// the check returns false with the "Vuoi proseguire?" text, the Si/No alert is shown, "No"
        /// returns false, and "Si" falls through to the delivery call.
        /// </summary>
        public async Task<bool> ProcessBarcode(ObmenoBarcode barcode)
        {
            switch (_viewMode)
            {
                case ViewModeType.ByCustomer:
                    // 1° Controllo Quantità disponibili
                    if (!await IsValidRowByCustomer(barcode))
                    {
                        // IsValidRowByCustomer returns false both for a bad barcode, already reported,
                        // which stops here in every mode, and for low stock, for which the mode is
                        // read a second time here.
                        if (string.IsNullOrEmpty(barcode?.BarcodeString))
                            return false;
                        // With a non-empty barcode, a false result means short stock or an
                        // exception caught in the check. In None mode the check never reports
                        // short stock, so only an exception lands here, and the break lets the
                        // delivery call still run.
                        switch (HeaderCustomer.CheckExistQuantityMode)
                        {
                            case DetailCheckExistQuantityModeType.None:
                                break;
                            case DetailCheckExistQuantityModeType.Blocking:
                                await _page.DisplayAlert(App.ObmenoApp.ProductName, ValidationReason, "Ok");
                                return false;
                            case DetailCheckExistQuantityModeType.NotBlocking:
                                if (!await _page.DisplayAlert(App.ObmenoApp.ProductName, ValidationReason, "Si", "No"))
                                {
                                    return false;
                                }
                                break;
                            default:
                                // Only reached after an exception caught in the check, because the
                                // check passes unknown modes. The error was already shown there,
                                // so no alert is shown here.
                                return false;
                        }
                    }

                    // 2° Controllo Codice a barre ricevuto
                    if (!await BarcodeReceivedByCustomer(barcode))
                    {
                        // The service declining the row and an exception in the delivery call both
                        // end here with this fixed text. After an exception the user sees this
                        // alert after the one with the exception message.
                        ValidationReason = "Non è stato possibile aggiungere la riga, riga fuori ordine.";
                        await _page.DisplayAlert(App.ObmenoApp.ProductName, ValidationReason, "Ok");
                        return false;
                    }
                    break;
                // Same two steps as the customer case, but it reads HeaderItem's mode and calls
                // the by-item methods.
                case ViewModeType.ByItem:
                    // 1° Controllo Quantità disponibili
                    if (!await IsValidRowByItem(barcode))
                    {
                        if (string.IsNullOrEmpty(barcode?.BarcodeString))
                            return false;
                        switch (HeaderItem.CheckExistQuantityMode)
                        {
                            case DetailCheckExistQuantityModeType.None:
                                break;
                            case DetailCheckExistQuantityModeType.Blocking:
                                await _page.DisplayAlert(App.ObmenoApp.ProductName, ValidationReason, "Ok");
                                return false;
                            case DetailCheckExistQuantityModeType.NotBlocking:
                                if (!await _page.DisplayAlert(App.ObmenoApp.ProductName, ValidationReason, "Si", "No"))
                                {
                                    return false;
                                }
                                break;
                            default:
                                return false;
                        }
                    }

                    // 2° Controllo Codice a barre ricevuto
                    if (!await BarcodeReceivedByItem(barcode))
                    {
                        ValidationReason = "Non è stato possibile aggiungere la riga, riga fuori ordine.";
                        await _page.DisplayAlert(App.ObmenoApp.ProductName, ValidationReason, "Ok");
                        return false;
                    }
                    break;
            }

            // Reached after a row is added, and also when _viewMode matches neither case, in which
            // no check runs.
            return true;
        }

        /// <summary>
        /// Returns false and sets ValidationReason when the barcode is missing or stock is short.
        /// An exception is shown in an alert and then counted as a failed check, with the error as
        /// its reason.
        /// </summary>
        public async Task<bool> IsValidRowByCustomer(ObmenoBarcode barcode)
        {
            // 1° controllo: se Barcode null o non valido o vuoto, restiruisco errore
            try
            {
                // A null or empty barcode is reported here with its own alert. Unlike the stock
                // messages, ProcessBarcode does not show it again because it returns on the empty
                // string.
                if (barcode == null)
                {
                    ValidationReason = "Codice a barre non valido.";
                    await _page.DisplayAlert(App.ObmenoApp.ProductName, ValidationReason, "Ok");
                    return false;
                }

                if (string.IsNullOrEmpty(barcode.BarcodeString))
                {
                    ValidationReason = "Codice a barre non valido.";
                    await _page.DisplayAlert(App.ObmenoApp.ProductName, ValidationReason, "Ok");
                    return false;
                }

                // 2° controllo: se impostazione non controlla, restituisco True senza fare i successivi controlli
                switch (HeaderCustomer.CheckExistQuantityMode)
                {
                    // No service call is made in this mode, so a stock lookup failure cannot
                    // happen here.
                    case DetailCheckExistQuantityModeType.None:
                        ValidationReason = string.Empty;
                        return true;
                    case DetailCheckExistQuantityModeType.Blocking:
                        // The service is queried with the raw barcode string. What counts as
                        // enough stock is decided by IsAvailableQuantity on its result.
                        var availableItem = await App.CompanyService.GetAvailableQuantityDeliveryByBarcode(barcode.BarcodeString);
                        if (!availableItem.IsAvailableQuantity())
                        {
                            ValidationReason = "Quantità disponibile non sufficiente.";
                            // The alert is not shown here. ProcessBarcode shows it, with "Ok" only
                            // for Blocking or with "Si"/"No" for NotBlocking, which is why the
                            // NotBlocking text ends with a question.
                            return false;
                        }
                        break;
                    case DetailCheckExistQuantityModeType.NotBlocking:
                        // Reuses the availableItem declared in the Blocking section, which is
                        // legal because all sections of a switch share one scope. It is assigned
                        // here before use.
                        availableItem = await App.CompanyService.GetAvailableQuantityDeliveryByBarcode(barcode.BarcodeString);
                        if (!availableItem.IsAvailableQuantity())
                        {
                            ValidationReason = "Quantità disponibile non sufficiente. Vuoi proseguire?";
                            return false;
                        }
                        break;
                    // An unrecognized mode counts as a pass, the same as enough stock.
                    default:
                        ValidationReason = string.Empty;
                        break;
                }
            }
            catch (Exception ex)
            {
                // The exception text is shown here and kept as the reason. For Blocking mode,
                // ProcessBarcode then shows the same text a second time.
                await _page.DisplayAlert(App.ObmenoApp.ProductName, ex.Message, "Ok");
                ValidationReason = ex.Message;
                return false;
            }

            // Reached when the stock is enough or when the mode is unknown. Both clear the reason
            // so that an earlier message cannot be shown again.
            ValidationReason = string.Empty;
            return true;
        }

        /// <summary>
        /// Same rules and messages as IsValidRowByCustomer, but the mode is read from HeaderItem
        /// instead of HeaderCustomer.
        /// </summary>
        public async Task<bool> IsValidRowByItem(ObmenoBarcode barcode)
        {
            // 1° controllo: se Barcode null o non valido o vuoto, restiruisco errore
            try
            {
                if (barcode == null)
                {
                    ValidationReason = "Codice a barre non valido.";
                    await _page.DisplayAlert(App.ObmenoApp.ProductName, ValidationReason, "Ok");
                    return false;
                }

                if (string.IsNullOrEmpty(barcode.BarcodeString))
                {
                    ValidationReason = "Codice a barre non valido.";
                    await _page.DisplayAlert(App.ObmenoApp.ProductName, ValidationReason, "Ok");
                    return false;
                }

                // 2° controllo: se impostazione non controlla, restituisco True senza fare i successivi controlli
                switch (HeaderItem.CheckExistQuantityMode)
                {
                    case DetailCheckExistQuantityModeType.None:
                        ValidationReason = string.Empty;
                        return true;
                    case DetailCheckExistQuantityModeType.Blocking:
                        var availableItem = await App.CompanyService.GetAvailableQuantityDeliveryByBarcode(barcode.BarcodeString);
                        if (!availableItem.IsAvailableQuantity())
                        {
                            ValidationReason = "Quantità disponibile non sufficiente.";
                            return false;
                        }
                        break;
                    case DetailCheckExistQuantityModeType.NotBlocking:
                        availableItem = await App.CompanyService.GetAvailableQuantityDeliveryByBarcode(barcode.BarcodeString);
                        if (!availableItem.IsAvailableQuantity())
                        {
                            ValidationReason = "Quantità disponibile non sufficiente. Vuoi proseguire?";
                            return false;
                        }
                        break;
                    default:
                        ValidationReason = string.Empty;
                        break;
                }
            }
            catch (Exception ex)
            {
                await _page.DisplayAlert(App.ObmenoApp.ProductName, ex.Message, "Ok");
                ValidationReason = ex.Message;
                return false;
            }

            ValidationReason = string.Empty;
            return true;
        }

        /// <summary>
        /// The delivery and order guids come from HeaderCustomer and the row guid from
        /// DetailCustomer. A null barcode throws on BarcodeString, which the catch turns into an
        /// alert and a false result.
        /// </summary>
        public async Task<bool> BarcodeReceivedByCustomer(ObmenoBarcode barcode)
        {
            try
            {
                var deliveryGuid = HeaderCustomer.DeliveryGuid;
                var orderGuid = HeaderCustomer.OrderGuid;
                var rowGuid = DetailCustomer.OrderRowGuid;
                var response = await App.CompanyService.TryDeliveryBarcode(deliveryGuid, orderGuid, barcode.BarcodeString);
                // When RowAdded is false the method returns false without an alert of its own.
                // ProcessBarcode then reports the row as out of order.
                if (response.RowAdded)
                {
                    // Replaces DetailCustomer with a fresh copy so the delivered, delta and level
                    // values include the new barcode. ItemCode and ItemDescription are not
                    // rewritten here; only the BarcodeItem* pair is.
                    DetailCustomer = await App.CompanyService.GetOrderDetailByCustomerAsync(deliveryGuid, orderGuid, rowGuid);
                    BarcodeItemCode = DetailCustomer.WarehouseItemCode;
                    BarcodeItemDescription = DetailCustomer.WarehouseItemDescription;

                    UmCode = DetailCustomer.UmCode;
                    OrderQuantityFormatted = DetailCustomer.OrderQuantityFormatted;
                    OrderQuantitiesFormatted = DetailCustomer.OrderQuantitiesFormatted;
                    DeliveryQuantityFormatted = DetailCustomer.DeliveryQuantityFormatted;
                    DeliveryQuantitiesFormatted = DetailCustomer.DeliveryQuantitiesFormatted;
                    DeltaQuantityFormatted = DetailCustomer.DeltaQuantityFormatted;
                    DeltaQuantitiesFormatted = DetailCustomer.DeltaQuantitiesFormatted;
                    DeliveryLevel = DetailCustomer.DeliveryLevel;
                    DeliveryColor = DetailCustomer.DeliveryColor;
                    DeliveryStatusColor = DetailCustomer.DeliveryStatusColor;
                    OrderTraceabilityInfo = DetailCustomer.TraceabilityInfo;

                    return true;
                }

            }
            catch (Exception ex)
            {
                // Shown on the app's main page rather than _page, which differs from the alerts in
                // the check methods.
                await Application.Current.MainPage.DisplayAlert(App.ObmenoApp.ProductName, ex.Message, "Ok");
            }

            return false;
        }

        public async Task<bool> BarcodeReceivedByItem(ObmenoBarcode barcode)
        {
            try
            {
                // In item mode all three guids come from DetailItem, because that model carries
                // the order and delivery of one row.
                var deliveryGuid = DetailItem.DeliveryGuid;
                var orderGuid = DetailItem.OrderGuid;
                var rowGuid = DetailItem.OrderRowGuid;
                var response = await App.CompanyService.TryDeliveryBarcode(deliveryGuid, orderGuid, barcode.BarcodeString);
                if (response.RowAdded)
                {
                    // Reloads the row by the same guids so that later scans and the bound
                    // quantities use the updated detail.
                    DetailItem = await App.CompanyService.GetOrderDetailByItemAsync(deliveryGuid, orderGuid, rowGuid);
                    BarcodeItemCode = HeaderItem.WarehouseItemCode;
                    BarcodeItemDescription = HeaderItem.WarehouseItemDescription;

                    UmCode = DetailItem.UmCode;
                    OrderQuantityFormatted = DetailItem.OrderQuantityFormatted;
                    OrderQuantitiesFormatted = DetailItem.OrderQuantitiesFormatted;
                    DeliveryQuantityFormatted = DetailItem.DeliveryQuantityFormatted;
                    DeliveryQuantitiesFormatted = DetailItem.DeliveryQuantitiesFormatted;
                    DeltaQuantityFormatted = DetailItem.DeltaQuantityFormatted;
                    DeltaQuantitiesFormatted = DetailItem.DeltaQuantitiesFormatted;
                    DeliveryLevel = DetailItem.DeliveryLevel;
                    DeliveryColor = DetailItem.DeliveryColor;
                    DeliveryStatusColor = DetailItem.DeliveryStatusColor;
                    OrderTraceabilityInfo = DetailItem.TraceabilityInfo;

                    return true;
                }

            }
            catch (Exception ex)
            {
                await Application.Current.MainPage.DisplayAlert(App.ObmenoApp.ProductName, ex.Message, "Ok");
            }

            return false;
        }

        #endregion

        #region Commands

        public ICommand GoToEntryBarcodeCommand { get; }
        /// <summary>
        /// Runs as async void from the command, so callers cannot await it. The catch covers
        /// creating and pushing the page only; the Disappearing handler runs later, outside this
        /// try.
        /// </summary>
        private async void ExcecuteGoToEntryBarcode()
        {
            try
            {
                var page = new EntryBarcodePage();
                // Subscribed before the push so that closing the modal, by any route, runs the
                // handler. Only an Ok result is processed, and any other result is ignored.
                page.Disappearing += async (sender, e) =>
                {
                    if (page.ViewModel.DialogResult == DialogResultType.Ok)
                    {
                        // EntryBarcode keeps the last accepted manual barcode. The bool from
                        // ProcessBarcode is discarded, because its alerts already tell the user
                        // what happened.
                        EntryBarcode = page.ViewModel.Barcode;
                        await ProcessBarcode(EntryBarcode);
                    }
                };

                // The entry page is initialized before it is shown, so its view model is ready
                // when it appears.
                page.Initialize();
                await _page.Navigation.PushModalAsync(page);

            }
            catch (Exception ex)
            {
                await _page.DisplayAlert(App.ObmenoApp.ProductName, ex.Message, "OK");
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// HeaderCustomer and DetailCustomer are set by the customer Initialize. DetailCustomer is
        /// replaced again after every added row.
        /// </summary>
        public CustomerOrderHeaderModel HeaderCustomer { get; private set; }
        public CustomerOrderDetailModel DetailCustomer { get; private set; }

        /// <summary>
        /// HeaderItem and DetailItem are set by the item Initialize. DetailItem is replaced after
        /// every added row, and HeaderItem is never reloaded.
        /// </summary>
        public ItemOrderHeaderModel HeaderItem { get; private set; }
        public ItemOrderDetailModel DetailItem { get; private set; }

        /// <summary>
        /// Holds the barcode from the last manual entry that closed with Ok; it stays null until
        /// then.
        /// </summary>
        public ObmenoBarcode EntryBarcode { get; private set; }

        #endregion

        /// <summary>
        /// Each read creates a new ImageSource for the file barcode.png.
        /// </summary>
        public ImageSource BarcodeButtonImage
        {
            get
            {
                return ImageSource.FromFile("barcode.png");
            }
        }
    }
}

using CommunityToolkit.Mvvm.ComponentModel;
using Obmeno.DeliveryOrder.Models;
using Obmeno.DeliveryOrder.Models.Customer;
using Obmeno.DeliveryOrder.Models.Item;
using Obmeno.Fwk.Business.Models;
using GoodsQuantity = Obmeno.Fwk.Business.Models.GoodsQuantity;
using Obmeno.Fwk.Enumerates;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Telerik.XamarinForms.DataControls.ListView.Commands;
using Xamarin.Forms;

namespace Obmeno.DeliveryOrder.ViewModels
{
    /// <summary>
    /// Classe per la visualizzazione delle righe di consegna di un ordine.
    /// </summary>
    public partial class OrderDeliveryRowsViewModel : ObservableObject
    {
        #region Private members

        /// <summary>
        /// Indica la modalità corrente di visualizzazione.
        /// </summary>
        private ViewModeType _viewMode;

        /// <summary>
        /// Puntatore alla pagina corrente.
        /// </summary>
        private ContentPage _page;

        /// <summary>
        /// Collezione di righe di consegna dell'ordine.
        /// </summary>
        private ObservableCollection<OrderDeliverdRowModel> _source;

        /// <summary>
        /// Puntatore alla testata dell'ordine "by Customer".
        /// </summary>
        private CustomerOrderHeaderModel _headerCustomer;

        /// <summary>
        /// Puntatore alla riga dell'ordine "by Customer".
        /// </summary>
        private CustomerOrderDetailModel _detailCustomer;

        /// <summary>
        /// Puntatore alla testata dell'ordine "by Item".
        /// </summary>
        private ItemOrderHeaderModel _headerItem;

        /// <summary>
        /// Puntatore alla riga dell'ordine "by Item".
        /// </summary>
        private ItemOrderDetailModel _detailItem;

        #endregion

        #region Observable properties

        /// <summary>
        /// Collezione di righe di spedizione per la visualizzazione in listview.
        /// </summary>
        [ObservableProperty]
        private ObservableCollection<OrderDeliverdRowModel> rows;

        /// <summary>
        /// Quantità netta da spedire.
        /// </summary>
        [ObservableProperty]
        private decimal netQuantity;

        /// <summary>
        /// Numero di pezzi da spedire
        /// </summary>
        [ObservableProperty]
        private int pieces;

        /// <summary>
        /// Numero di colli da spedire.
        /// </summary>
        [ObservableProperty]
        private int parcels;

        /// <summary>
        /// Codice anagrafica "second level" dell'articolo in gestione.
        /// </summary>
        [ObservableProperty]
        private string warehouseItemCode;

        /// <summary>
        /// Descrizione anagrafica "second level" dell'articolo in gestione.
        /// </summary>
        [ObservableProperty]
        private string warehouseItemDescription;

        /// <summary>
        /// Unità di misura base dell'articolo in gestione.
        /// </summary>
        [ObservableProperty]
        private string umCode;

        /// <summary>
        /// Text the list page can show to explain a validation outcome; it starts null and is only
        /// set from outside this class.
        /// </summary>
        [ObservableProperty]
        private string validationReason;

        /// <summary>
        /// Indica lo stato di caricamento del listart.
        /// </summary>
        [ObservableProperty]
        private bool isLoading;

        #endregion

        #region Public Properties

        /// <summary>
        /// Comando associato allo "SwipeCompleted" evento per la cancellazione di una riga movimento.
        /// </summary>
        public ICommand SwipeCompleteCommand { get; }

        /// <summary>
        /// Indica l'esito della conversione delle quantità.
        /// </summary>
        public GoodsQuantity QuantityConversionResult { get; private set; }

        /// <summary>
        /// Contiene informazioni aggiuntive inerenti il dettaglio di consegna.
        /// </summary>
        public DetailInfoModel DetailInfo { get; private set; }

        /// <summary>
        /// Restituisce la quantità formattata secondo le specifiche aziendali.
        /// </summary>
        public string NetQuantityFormatted
        {
            // Recomputed on every read, so a change to the company decimal setting applies the
            // next time the binding asks.
            get
            {
                // With QuantityNumberOfDecimal 3, the format is "N3" and 1234.5 shows as
                // "1,234.500" in the current culture.
                var decimalPlace = App.ObmenoApp.CompanyInfo.QuantityNumberOfDecimal;
                var format = $"N{decimalPlace}";
                return NetQuantity.ToString(format);
            }
        }

        /// <summary>
        /// Restituisce il numero totale di righe per la testata dell'ordine.
        /// </summary>
        public int RowCount => _source.Count;

        /// <summary>
        /// Restituisce la somma totale spedita sull'ordine portato a video. 
        /// </summary>
        public decimal TotalQuantityDelivery => _source.Sum(s => s.DeliveryQuantity);

        /// <summary>
        /// Restituisce il numero di pezzi spediti.
        /// </summary>
        public int TotalPiecesDelivery => _source.Sum(s => s.DeliveryPieces);

        /// <summary>
        /// Restituisce il numero di colli spediti.
        /// </summary>
        public int TotalParcelsDelivery => _source.Sum(s => s.DeliveryParcels);

        /// <summary>
        /// Restituisce infirmazioni sulle righe di ordine caricate.
        /// </summary>
        public string TotalInfo => string.Format("RIGHE {0} | TOT. {1} | {2} | {3:N1}",
            RowCount, TotalPiecesDelivery, TotalParcelsDelivery, TotalQuantityDelivery);

        #endregion

        #region Events

        /// <summary>
        /// Evento generato per la successiva aggiunta di una <see cref="OrderDeliverdRowModel"/> di consegna.
        /// </summary>
        public event EventHandler RowAdded;

        /// <summary>
        /// Evento generato per la successiva rimozione di una <see cref="OrderDeliverdRowModel"/> di consegna.
        /// </summary>
        public event EventHandler RowRemoved;

        #endregion 

        #region Constructors

        /// <summary>
        /// Classe costruttore base della classe <see cref="OrderDeliveryRowsViewModel"/>.
        /// </summary>
        /// <param name="page">Puntatore alla pagina corrente.</param>
        public OrderDeliveryRowsViewModel(ContentPage page)
        {
            // Kept so that confirmation and error dialogs open over this page rather than over the
            // application's main page.
            _page = page;

            // The header totals start at zero, and IsLoading stays true until Read or
            // RemoveDeliveryRow finishes.
            NetQuantity = 0;
            Pieces = 0;
            Parcels = 0;
            IsLoading = true;

            // Comando che viene eseguito quando si SWIPA una riga di ordine - in questo caso cancella la riga di consegna
            SwipeCompleteCommand = new Command<ItemSwipeCompletedCommandContext>(async parameter =>
            {
                // Any failure, including the deletion itself, is shown in a dialog and never
                // escapes the async lambda, where it could not be caught.
                try
                {
                    // If the swiped item is not an OrderDeliverdRowModel, row is null and the
                    // failure shows up as an alert.
                    var row = parameter.Item as OrderDeliverdRowModel;

                    // Deletion goes ahead only when the user confirms. Cancelling leaves the row
                    // and the totals as they are.
                    if (!await _page.DisplayAlert(App.ObmenoApp.ProductName, "Confermi la cancellazione?", "Conferma", "Annulla"))
                        return;

                    await RemoveDeliveryRow(row);
                }
                catch (Exception ex)
                {
                    await _page.DisplayAlert(App.ObmenoApp.ProductName, ex.Message, "OK");
                }
            });

            // Both collections start empty, so RowCount and the totals read 0 before Read runs and
            // never hit a null.
            _source = [];
            Rows = [];
        }

        #endregion

        #region Initialization

        /// <summary>
        /// Inizializza il model vista <see cref="OrderDeliveryRowsViewModel"/>.
        /// </summary>
        /// <param name="header">Testata ordine di vendita.</param>
        /// <param name="detail">Riga ordine di vendita.</param>
        public void Initialize(CustomerOrderHeaderModel header, CustomerOrderDetailModel detail)
        {
            // Only the "by Customer" pair is set here; _headerItem and _detailItem are left untouched.
            // Read picks the branch from _viewMode, so Initialize must run before Read.
            _viewMode = ViewModeType.ByCustomer;
            _headerCustomer = header;
            _detailCustomer = detail;
        }

        /// <summary>
        /// Inizializza il model vista <see cref="OrderDeliveryRowsViewModel"/>.
        /// </summary>
        /// <param name="header">Testata ordine di vendita.</param>
        /// <param name="detail">Riga ordine di vendita.</param>
        public void Initialize(ItemOrderHeaderModel header, ItemOrderDetailModel detail)
        {
            // In this mode the item data comes from the header, and the delivery keys come from
            // the detail.
            _viewMode = ViewModeType.ByItem;
            _headerItem = header;
            _detailItem = detail;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Lettura delle righe di consegna.
        /// </summary>
        /// <returns>Awaiter</returns>
        public async Task Read()
        {
            try
            {
                // When no Initialize has run, _viewMode keeps its default and _source is not
                // reloaded. Any value not handled here has the same effect.
                switch (_viewMode)
                {
                    case ViewModeType.ByCustomer:
                        {
                            WarehouseItemCode = _detailCustomer.WarehouseItemCode;
                            WarehouseItemDescription = _detailCustomer.WarehouseItemDescription;
                            UmCode = _detailCustomer.UmCode;

                            // The three identifiers select the rows delivered for a single order
                            // line.
                            _source = await App.CompanyService.GetDeliveredRowsAsync(_detailCustomer.DeliveryGuid, _detailCustomer.OrderGuid, _detailCustomer.OrderRowGuid);
                        }
                        break;

                    case ViewModeType.ByItem:
                        {
                            // In "by Item" mode the item code, description and unit of measure are
                            // read from _headerItem, not from the detail row.
                            WarehouseItemCode = _headerItem.WarehouseItemCode;
                            WarehouseItemDescription = _headerItem.WarehouseItemDescription;
                            UmCode = _headerItem.UmCode;

                            _source = await App.CompanyService.GetDeliveredRowsAsync(_detailItem.DeliveryGuid, _detailItem.OrderGuid, _detailItem.OrderRowGuid);
                        }
                        break;
                }

                // The newest row number is listed first. Rows is a sorted copy, so the totals are
                // always calculated from _source.
                Rows = new ObservableCollection<OrderDeliverdRowModel>(_source.OrderByDescending(f => f.RowNumber));

                // If the load fails, the catch clears IsLoading and TotalInfo is not refreshed.
                IsLoading = false;
                // TotalInfo is a computed property with no change notice of its own, so it has to
                // be raised by hand after _source is replaced.
                OnPropertyChanged(nameof(TotalInfo));
            }
            catch (Exception ex)
            {
                // This uses the application's main page, not _page, so the alert does not depend
                // on the page passed to the constructor.
                await Application.Current.MainPage.DisplayAlert(App.ObmenoApp.ProductName, ex.Message, "Ok");
                IsLoading = false;
            }
        }

        /// <summary>
        /// Procedura di rimozione di una riga di consegna
        /// </summary>
        /// <param name="row">Riga da cancellare</param>
        /// <returns>Awaiter</returns>
        public async Task RemoveDeliveryRow(OrderDeliverdRowModel row)
        {
            try
            {
                // If the delete or the reload throws, IsLoading is left true.
                IsLoading = true;

                // The row is deleted on the server first, and the list is then reloaded from the
                // server instead of having the row removed locally. This keeps the totals in line
                // with what was actually stored.
                await App.CompanyService.DeleteDeliveredRow(row.DeliveryGuid, row.OrderGuid, row.OrderRowGuid, row.DeliveryRowGuid);

                // Aggiorno la listview
                switch (_viewMode)
                {
                    case ViewModeType.ByCustomer:
                        {
                            WarehouseItemCode = _detailCustomer.WarehouseItemCode;
                            WarehouseItemDescription = _detailCustomer.WarehouseItemDescription;
                            UmCode = _detailCustomer.UmCode;

                            _source = await App.CompanyService.GetDeliveredRowsAsync(_detailCustomer.DeliveryGuid, _detailCustomer.OrderGuid, _detailCustomer.OrderRowGuid);
                        }
                        break;

                    case ViewModeType.ByItem:
                        {
                            WarehouseItemCode = _headerItem.WarehouseItemCode;
                            WarehouseItemDescription = _headerItem.WarehouseItemDescription;
                            UmCode = _headerItem.UmCode;

                            _source = await App.CompanyService.GetDeliveredRowsAsync(_detailItem.DeliveryGuid, _detailItem.OrderGuid, _detailItem.OrderRowGuid);
                        }
                        break;
                }

                Rows = new ObservableCollection<OrderDeliverdRowModel>(_source.OrderByDescending(f => f.RowNumber));

                // Listeners of RowRemoved are notified only after Rows and _source have been
                // replaced.
                IsLoading = false;

                RowRemoved?.Invoke(this, EventArgs.Empty);

                OnPropertyChanged(nameof(TotalInfo));
            }
            catch (Exception ex)
            {
                await Application.Current.MainPage.DisplayAlert(App.ObmenoApp.ProductName, ex.Message, "Ok");
            }
        }

        #endregion
    }
}

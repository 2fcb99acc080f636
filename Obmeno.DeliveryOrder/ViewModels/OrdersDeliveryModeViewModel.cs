using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Obmeno.DeliveryOrder.Models;
using Obmeno.DeliveryOrder.Views;
using Obmeno.DeliveryOrder.Views.Customer;
using Obmeno.DeliveryOrder.Views.Item;
using Obmeno.DeliveryOrder.Views.ShelfManager;
using Obmeno.Fwk.Business.Models;
using WarehouseModel = Obmeno.Fwk.Business.Models.WarehouseModel;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace Obmeno.DeliveryOrder.ViewModels
{
    /// <summary>
    /// Classe di gestione del menu della modalità "OrdersDeliveryMode"
    /// </summary>
    public partial class OrdersDeliveryModeViewModel : ObservableObject
    {
        #region Observable Properties

        /// <summary>
        /// The generator produces an IsBusy property from this field, and the navigation commands
        /// below set it.
        /// </summary>
        [ObservableProperty]
        /// <summary>
        /// Indica se il task è occupato
        /// </summary>
        bool _isBusy;

        #endregion

        #region Private Members

        /// <summary>
        /// Indice del magazzino di default
        /// </summary>
        private int _selectedIndex;

        #endregion

        #region Properties

        /// <summary>
        /// Comando per il caricamento dell'ordine per cliente "by Customer"
        /// </summary>
        public ICommand OpenDeliveryByCustomer { get; private set; }

        /// <summary>
        /// Comando per il caricamento dell'ordine per articolo "by Item"
        /// </summary>
        public ICommand OpenDeliveryByItem { get; private set; }

        /// <summary>
        /// Comando per l'assegnazione in scaffalatura
        /// </summary>
        public ICommand OpenRackAssignment { get; private set; }

        /// <summary>
        /// Comando per l'apertura della form impostazioni
        /// </summary>
        public ICommand OpenSettings { get; private set; }

        /// <summary>
        /// Indice selezionato
        /// </summary>
        public int SelectedIndex
        {
            get { return _selectedIndex; }
            // A negative value is ignored entirely. This also covers the -1 that GetIndex returns
            // when the default warehouse is not in the list.
            set
            {
                // Evito di impostare il valore se è la prima inizializzazione (di fatto la proprietà SelectedIndex viene chiamata prima del binding)
                if (value < 0)
                    return;

                // The guard avoids a redundant notification. If Read resolves to the index already
                // selected, Data.WarehouseCode is not set again here.
                if (this._selectedIndex != value)
                {
                    this._selectedIndex = value;

                    // Imposto il magazzino corretto, visto in binding
                    Data.WarehouseCode = Warehouses[_selectedIndex].Code;

                    // Data.WarehouseCode must already be updated before listeners react to the new
                    // index.
                    OnPropertyChanged(nameof(SelectedIndex));
                }
            }
        }

        #region Business Properties

        /// <summary>
        /// Collezione dei magazzini
        /// </summary>
        public ObservableCollection<WarehouseModel> Warehouses { get; private set; }

        /// <summary>
        /// Contiene le informazioni del magazzino + la data della consegna
        /// </summary>
        public SelectionDataModel Data { get; private set; }

        /// <summary>
        /// Restituisce il path dell'immagine per la consegna per cliente 
        /// </summary>
        public ImageSource CustomerButtonImage { get { return ImageSource.FromFile("by_customer.png"); } }

        /// <summary>
        /// Restituisce il path dell'immagine per la consegna per articolo 
        /// </summary>
        public ImageSource ItemsButtonImage { get { return ImageSource.FromFile("by_item.png"); } }

        #endregion

        #endregion

        #region Constructors

        public OrdersDeliveryModeViewModel()
        {
            Warehouses = new ObservableCollection<WarehouseModel>();

            // The defaults are today's date with no time part, and the warehouse read from the
            // "cod_dep" enterprise setting.
            Data = new SelectionDataModel
            {
                DeliveryDate = DateTime.Now.Date,   // Qui viene impostata la data di default che sarà poi mostrata per l'utente.      
                WarehouseCode = App.ObmenoApp.EnterpriseSettings.GetValue<string>("cod_dep"),   // Qui verrà impostato il magazzino di default dell'utente.
            };

            // OpenRackAssignment is never assigned here, so it stays null. ShelfLoadViewCommand is
            // generated from the [RelayCommand] method.
            OpenDeliveryByCustomer = new OpenDeliveryByCustomerCommand(this);
            OpenDeliveryByItem = new OpenDeliveryByItemCommand(this);
            OpenSettings = new OpenSettingsCommand(this);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Read dei dati in ingresso
        /// </summary>
        /// <returns>Awaiter</returns>
        public async Task Read()
        {
            try
            {
                // The list is refilled from scratch, so the index lookup below only sees
                // warehouses from this load. The emptied list leaves the combo box with no
                // selection, so the index starts again from none: setting the default below then
                // notifies even when it is the first warehouse.
                Warehouses.Clear();
                _selectedIndex = -1;

                // imposto il defult value del magazzino in base all'utenza
                Data.WarehouseCode = App.ObmenoApp.EnterpriseSettings.GetValue<string>("cod_dep");

                // Warehouses has to be filled before SelectedIndex is set, because the setter
                // indexes into it.
                var warehouses = await App.CompanyService.GetWarehouseListAsync();

                foreach (var warehouse in warehouses)
                {
                    Warehouses.Add(warehouse);
                }

                // If the default code is missing from the list, GetIndex returns -1 and the setter
                // ignores it, so nothing is selected.
                SelectedIndex = GetIndex(Data.WarehouseCode);
            }
            catch (Exception ex)
            {
                await Application.Current.MainPage.DisplayAlert(App.ObmenoApp.ProductName, ex.Message, "Ok");
            }
        }

        /// <summary>
        /// Apro la form per la scelta rapida dello scaffale sulla quale assegnare la merce
        /// </summary>
        /// <returns></returns>
        [RelayCommand]
        public async Task ShelfLoadView()
        {
            try
            {
                var page = new ShelfLoadView();

                await Application.Current.MainPage.Navigation.PushAsync(page, true);
            }
            catch (Exception ex)
            {
                await Application.Current.MainPage.DisplayAlert(App.ObmenoApp.ProductName, ex.Message, "Ok");
            }
        }

        /// <summary>
        /// Restituisce l'indice del magazzino associato all'utente.
        /// </summary>
        /// <param name="warehouseCode">Codice del magazzino associato all'utente.</param>
        /// <returns></returns>
        private int GetIndex(string warehouseCode)
        {
            int i = 0;
            foreach (var warehouse in Warehouses)
            {
                // The match is exact and ordinal, so it is case-sensitive. A warehouse whose Code
                // is null throws here.
                if (warehouse.Code.Equals(warehouseCode))
                {
                    return i;
                }
                else
                {
                    i++;
                }
            }

            return -1;
        }

        #endregion

        #region Commands

        /// <summary>
        /// Apro in nuova pagina la "OrdersDeliveryByCustomer"
        /// </summary>
        public class OpenDeliveryByCustomerCommand : ICommand
        {
            public event EventHandler CanExecuteChanged;

            private OrdersDeliveryModeViewModel _viewModel;

            public OpenDeliveryByCustomerCommand(OrdersDeliveryModeViewModel viewModel)
            {
                _viewModel = viewModel;
            }

            public bool CanExecute(object parameter) => true;

            public async void Execute(object parameter)
            {
                // The rows are read before the page is pushed, so the new page opens already
                // filled. Nothing resets IsBusy if Read throws.
                _viewModel.IsBusy = true;

                var page = new CustomerOrdersView();
                                
                page.Initialize(_viewModel.Data);
                await page.ViewModel.Read();

                _viewModel.IsBusy = false;

                // The page is pushed after IsBusy is cleared, so the busy indicator covers only
                // the data load.
                await Application.Current.MainPage.Navigation.PushAsync(page, true);
            }
        }

        /// <summary>
        /// Apro in nuova pagina la "OrdersDeliveryByItem"
        /// </summary>
        public class OpenDeliveryByItemCommand : ICommand
        {
            public event EventHandler CanExecuteChanged;

            private OrdersDeliveryModeViewModel _viewModel;

            public OpenDeliveryByItemCommand(OrdersDeliveryModeViewModel viewModel)
            {
                _viewModel = viewModel;
            }

            public bool CanExecute(object parameter) => true;

            public async void Execute(object parameter)
            {
                // Like the "by Customer" command, this loads the data first and pushes the page
                // afterwards, with the same IsBusy handling.
                _viewModel.IsBusy = true;

                var page = new ItemItemsOrderView();

                page.Initialize(_viewModel.Data);
                await page.ViewModel.Read();

                _viewModel.IsBusy = false;

                await Application.Current.MainPage.Navigation.PushAsync(page, true);
            }
        }

        /// <summary>
        /// Apre la form per l'impostazione dei parametri di utente per la consegna automatica.
        /// </summary>
        public class OpenSettingsCommand : ICommand
        {
            public event EventHandler CanExecuteChanged;

            private OrdersDeliveryModeViewModel _viewModel;

            public OpenSettingsCommand(OrdersDeliveryModeViewModel viewModel)
            {
                _viewModel = viewModel;
            }

            public bool CanExecute(object parameter)
            {
                return true;
            }

            public async void Execute(object parameter)
            {
                _viewModel.IsBusy = true;

                // Here the page is pushed before IsBusy is cleared, because this page loads
                // its settings in the background (Initialize is not awaited).
                var page = new OrdersDeliveryModeUserSettingsView();
                page.Initialize();
                await Application.Current.MainPage.Navigation.PushAsync(page, true);

                _viewModel.IsBusy = false;
            }
        }

        #endregion
    }
}

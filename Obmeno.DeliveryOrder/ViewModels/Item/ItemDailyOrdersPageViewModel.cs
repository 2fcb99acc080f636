using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using Obmeno.DeliveryOrder.Models;
using Obmeno.DeliveryOrder.Models.Item;
using Obmeno.DeliveryOrder.Views.Item;
using Obmeno.Fwk.Enumerates;
using Telerik.XamarinForms.DataControls.ListView.Commands;
using Xamarin.Forms;

namespace Obmeno.DeliveryOrder.ViewModels.Item
{
    /// <summary>
    /// The day's deliveries by item: one row per item, summed over the orders that ask for it.
    /// </summary>
    public partial class ItemDailyOrdersPageViewModel : ObservableObject
    {
        #region private property
        [ObservableProperty]
        private SelectionDataModel _data;
        private ObservableCollection<ItemOrderHeaderModel> _source;
        private ContentPage _page;
        #endregion

        public ItemDailyOrdersPageViewModel(ContentPage page)
        {
            _page = page;
            DeliveryDay = new OrderDayModel();
            ResetFilterButtonImage = ImageSource.FromFile("sortfilter_reset.png");

            ResetFilterCommand = new Command(SettingsResetFilterCommand);
            GoToSettingsPageCommand = new Command(GoToSettingsPageCommandExecute);
            TapCommand = new Command<ItemTapCommandContext>(ListViewItemTapCommand);
        }

        [ObservableProperty]
        private bool _isBusy;

        #region Filter Property

        [ObservableProperty]
        private OrderDayModel _deliveryDay;
        [ObservableProperty]
        private string _filterText;
        [ObservableProperty]
        private ObservableCollection<ItemOrderHeaderModel> _orders;

        #region Settings Fields
        [ObservableProperty]
        private ImageSource _filterButtonImage;
        [ObservableProperty]
        private ImageSource _resetFilterButtonImage;
        #endregion

        #endregion

        /// <summary>
        /// The filter icon is taken from the saved item settings, so it matches the filter state
        /// that is in force.
        /// </summary>
        public void Initialize(SelectionDataModel data)
        {
            Data = data;
            FilterButtonImage = App.AppSettings.ItemFilterHeaderSettings.FilterButtonImage;
        }

        public ICommand GoToSettingsPageCommand { get; }

        public ICommand ResetFilterCommand { get; }

        public ICommand TapCommand { get; }

        public void ApplyFilters()
        {
            ApplyFilters(string.Empty);
        }

        /// <summary>
        /// The steps run in a fixed order: text filter, state filter, product filters, then
        /// sorting. Orders is replaced by a new collection each time.
        /// </summary>
        public void ApplyFilters(string filter)
        {
            IsBusy = true;
            var appliedSettings = App.AppSettings.ItemFilterHeaderSettings;
            List<ItemOrderHeaderModel> result = ApplyTextFilter(filter);
            result = ApplyOrdersFilter(result, appliedSettings.OrderRowsFilterModeCode);
            if (!appliedSettings.IsEmptyProductGroupsCode)
            {
                result = result.Where(item => appliedSettings.ProductGroupsCode.Equals(item.ProductGroupCode)).ToList();
            }
            if (!appliedSettings.IsEmptyProductSubGroupCode)
            {
                result = result.Where(item => appliedSettings.ProductSubGroupCode.Equals(item.ProductSubGroupCode)).ToList();
            }
            if (!appliedSettings.IsEmptyProductLineCode)
            {
                result = result.Where(item => appliedSettings.ProductLineCode.Equals(item.ProductLineCode)).ToList();
            }
            if (!appliedSettings.IsEmptyProductStatisticsGroupCode)
            {
                result = result.Where(item => appliedSettings.ProductStatisticsGroupCode.Equals(item.ProductStatisticsGroupCode)).ToList();
            }
            result = ApplyItemsSorting(result);
            Orders = new ObservableCollection<ItemOrderHeaderModel>(result);
            IsBusy = false;
        }

        public async Task Read()
        {
            try
            {
                IsBusy = true;
                // Data must be set through Initialize before Read, because both the date and the
                // warehouse come from it.
                DeliveryDay = await App.CompanyService.GetDeliveryIdAsync(Data.DeliveryDate, Data.WarehouseCode);
                // A day with no delivery gives an empty list without asking for items.
                if (DeliveryDay.IsEmpty)
                {
                    _source = new ObservableCollection<ItemOrderHeaderModel>();
                    Orders = new ObservableCollection<ItemOrderHeaderModel>(_source);
                    return;
                }

                _source = await App.CompanyService.GetOrdersByItemAsync(DeliveryDay.DeliveryGuid);
                Orders = new ObservableCollection<ItemOrderHeaderModel>(_source);
                ApplyFilters();
            }
            catch (Exception ex)
            {
                await Application.Current.MainPage.DisplayAlert(App.ObmenoApp.ProductName, ex.Message, "Ok");
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// async void because it runs as a command, so every failure is caught and shown here.
        /// </summary>
        private async void SettingsResetFilterCommand()
        {
            try
            {
                IsBusy = true;
                App.AppSettings.ItemFilterHeaderSettings.ResetFilter();
                FilterText = string.Empty;
                FilterButtonImage = App.AppSettings.ItemFilterHeaderSettings.FilterButtonImage;
                // The items are reread for the same delivery day that Read has set.
                _source = await App.CompanyService.GetOrdersByItemAsync(DeliveryDay.DeliveryGuid);
                Orders = new ObservableCollection<ItemOrderHeaderModel>(_source);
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

        private void GoToSettingsPageCommandExecute()
        {
            try
            {
                IsBusy = true;
                ItemItemsOrderSettingsView page = new ItemItemsOrderSettingsView();
                page.Disappearing += (sender, e) =>
                {
                    try
                    {
                        // Only a confirmed settings page reapplies the filters, keeping the
                        // current search text; the settings page sets Yes on confirm.
                        if (page.ViewModel.DialogResult == DialogResultType.Yes)
                        {
                            FilterButtonImage = App.AppSettings.ItemFilterHeaderSettings.FilterButtonImage;
                            ApplyFilters(FilterText);
                        }
                    }
                    catch (Exception ex)
                    {
                        _page.DisplayAlert(App.ObmenoApp.ProductName, ex.Message, "OK");
                    }
                };
                page.Initialize(App.AppSettings.ItemFilterHeaderSettings);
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

        private async void ListViewItemTapCommand(ItemTapCommandContext parameter)
        {
            try
            {
                ItemOrderHeaderModel header = parameter.Item as ItemOrderHeaderModel;
                ItemOrdersItemView page = new ItemOrdersItemView();
                // Each time the item's orders page disappears, the tapped row's delivered
                // quantity is reread from the server and updated in place.
                page.Disappearing += async (sender, e) =>
                {
                    try
                    {
                        IsBusy = true;
                        ItemOrderHeaderModel model = await App.CompanyService.GetOrderByItemAsync(header.DeliveryGuid, header.WarehouseItemCode);
                        header.DeliveryQuantity = model.DeliveryQuantity;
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
                // The orders are loaded before navigation, so the page is pushed already filled.
                await page.ViewModel.Read(header);
                await _page.Navigation.PushAsync(page);
            }
            catch (Exception ex)
            {
                await _page.DisplayAlert(App.ObmenoApp.ProductName, ex.Message, "OK");
            }
        }

        /// <summary>
        /// This returns a new list and never hands out _source itself. A null _source gives an
        /// empty list, and an empty filter keeps every item.
        /// </summary>
        private List<ItemOrderHeaderModel> ApplyTextFilter(string filter)
        {
            if (_source == null)
            {
                return new List<ItemOrderHeaderModel>();
            }

            if (string.IsNullOrEmpty(filter))
            {
                return _source.ToList();
            }

            filter = filter.ToUpper();

            switch (App.ObmenoApp.EnterpriseSettings.GetValue<TextFilterModeType>("ind_textfilter_mode"))
            {
                case TextFilterModeType.StartWith:
                    return _source.Where(item => item.WarehouseItemCode.ToUpper().StartsWith(filter) ||
                                                 item.WarehouseItemDescription.ToUpper().StartsWith(filter)).ToList();

                case TextFilterModeType.Contains:
                    return _source.Where(item => item.WarehouseItemCode.ToUpper().Contains(filter) ||
                                                 item.WarehouseItemDescription.ToUpper().Contains(filter)).ToList();
            }

            return _source.ToList();
        }

        private List<ItemOrderHeaderModel> ApplyOrdersFilter(List<ItemOrderHeaderModel> list, string filter)
        {
            switch (filter)
            {
                case "A": // Tutti
                    return list;
                case "E": // Completati
                    return list.Where(item => item.DeliveryState.Equals("E") || item.DeliveryState.Equals("S")).ToList();
                case "I": // Non Completati
                    return list.Where(item => item.DeliveryState.Equals("I") || item.DeliveryState.Equals("P")).ToList();
                case "S": // Solo con scaffale
                    return list.Where(item => !string.IsNullOrEmpty(item.ShelfBarcode)).ToList();
            }
            return list;
        }

        /// <summary>
        /// OrderBy is stable, so items with equal keys keep the order the filters gave them. A mode
        /// with no item-level key keeps that order too.
        /// </summary>
        private List<ItemOrderHeaderModel> ApplyItemsSorting(List<ItemOrderHeaderModel> list)
        {
            switch (App.AppSettings.ItemFilterHeaderSettings.SortingMode)
            {
                case OrdersSortingModeByItemType.ByItemCode:
                    return list.OrderBy(item => item.WarehouseItemCode).ToList();
                case OrdersSortingModeByItemType.ByItemDescription:
                    return list.OrderBy(item => item.WarehouseItemDescription).ToList();
                case OrdersSortingModeByItemType.ByOrderQuantity:
                    return list.OrderBy(item => item.OrderQuantity).ToList();
                case OrdersSortingModeByItemType.ByDeliveryQuantity:
                    return list.OrderBy(item => item.DeliveryQuantity).ToList();
                case OrdersSortingModeByItemType.ByShelfOrder:
                    return list.OrderBy(item => item.ShelfOrderNumber).ToList();
            }
            return list;
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            // Every change to FilterText reruns the whole pipeline, so typing filters live.
            if (e.PropertyName == nameof(FilterText))
            {
                ApplyFilters(FilterText);
            }
        }
    }
}

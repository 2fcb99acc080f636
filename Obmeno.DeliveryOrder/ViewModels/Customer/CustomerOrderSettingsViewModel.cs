/*
 * Backs a settings page for filtering and sorting a customer's order rows. Initialize fetches each
 * option list from App.CompanyService and preselects the entry whose code matches the stored
 * App.AppSettings.CustomerFilterDetailSettings, and setting ProductGroup reloads the subgroup list
 * through OnPropertyChanged. Every property change also copies the current non-empty selection
 * codes into that shared settings object. ConfirmCommand then passes GetFilterParams to its
 * Update, marks the result Ok and closes the page. Initialize must be called after construction
 * for the lists to be filled.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Obmeno.DeliveryOrder.Models.Customer;
using Obmeno.Fwk.Business.Models;
using Obmeno.Fwk.Enumerates;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Xamarin.Forms;

namespace Obmeno.DeliveryOrder.ViewModels.Customer
{
   public partial class CustomerOrderSettingsViewModel : ObservableObject
   {
      /// <summary>
      /// Stays Cancel unless ConfirmCommand runs, so leaving the page any other way reports Cancel
      /// to whoever reads it afterwards.
      /// </summary>
      public DialogResultType DialogResult { get; private set; } = DialogResultType.Cancel;

      #region Listas

      /// <summary>
      /// Each generated property raises PropertyChanged when set, which goes through the
      /// OnPropertyChanged override below; the toolkit drops a leading underscore from the field
      /// name, giving ItemSortingModes.
      /// </summary>
      [ObservableProperty]
      ObservableCollection<SystemIndicatorModel> orderRowsFilterModes;

      [ObservableProperty]
      ObservableCollection<Models.CodeDescriptionModel> productGroups;

      [ObservableProperty]
      ObservableCollection<Models.CodeDescriptionModel> productSubGroups;

      [ObservableProperty]
      ObservableCollection<Models.CodeDescriptionModel> productLines;

      [ObservableProperty]
      ObservableCollection<Models.CodeDescriptionModel> productStatisticsGroups;

      [ObservableProperty]
      ObservableCollection<SystemIndicatorModel> _itemSortingModes;
      #endregion

      #region Selecciones

      [ObservableProperty]
      SystemIndicatorModel orderRowsFilterMode;

      [ObservableProperty]
      Models.CodeDescriptionModel productGroup;

      [ObservableProperty]
      bool productGroupEnabled;

      [ObservableProperty]
      Models.CodeDescriptionModel productSubGroup;

      [ObservableProperty]
      bool productSubGroupEnabled;

      [ObservableProperty]
      Models.CodeDescriptionModel productLine;

      [ObservableProperty]
      bool productLineEnabled;

      [ObservableProperty]
      Models.CodeDescriptionModel productStatisticsGroup;

      [ObservableProperty]
      bool productStatisticsGroupEnabled;

      [ObservableProperty]
      SystemIndicatorModel _itemSortingMode;
      #endregion

      #region Layout

      [ObservableProperty]
      bool _isBusy;

      [ObservableProperty]
      ImageSource _confirmImage;
      #endregion

      public CustomerOrderSettingsViewModel()
      {
         ConfirmImage = ImageSource.FromFile("check_04_wf.png");

         // DialogResult is set before the page is popped, so a caller reacting to the pop already
         // sees Ok; PopAsync is not awaited.
         ConfirmCommand = new Command(() =>
         {
            DialogResult = DialogResultType.Ok;

            CustomerUserFilterDetailModel filterParams = GetFilterParams();

            App.AppSettings.CustomerFilterDetailSettings.Update(filterParams);

            Application.Current.MainPage.Navigation.PopAsync();
         });
      }

      public System.Windows.Input.ICommand ConfirmCommand { get; }

      /// <summary>
      /// Being async void, callers cannot await it, so IsBusy is the only signal of progress. A
      /// failed call skips the remaining loads and is shown as an alert, and finally clears IsBusy
      /// only after that alert is dismissed.
      /// </summary>
      public async void Initialize()
      {
         try
         {
            IsBusy = true;

            var filters = App.AppSettings.CustomerFilterDetailSettings;

            OrderRowsFilterModes = await App.CompanyService.GetSystemIndicatorsAsync("ind_tipovisual_ordimp");
            // FirstOrDefault leaves the selection null when the stored code is absent;
            // GetFilterParams then saves the "all" code for it.
            OrderRowsFilterMode = OrderRowsFilterModes.FirstOrDefault(s => s.Code.Equals(filters.OrderRowsFilterModeCode));

            ProductGroups = await App.CompanyService.GetProductGroupListAsync();
            ProductGroup = ProductGroups.FirstOrDefault(s => s.Code.Equals(filters.ProductGroupsCode));
            // A picker is enabled only with more than one entry; a list of one leaves it disabled.
            ProductGroupEnabled = ProductGroups.Count > 1;

            ProductSubGroups = new ObservableCollection<Models.CodeDescriptionModel>();
            // Read here with the selected group's code, or "-1" when none matched; the
            // ProductGroup branch of OnPropertyChanged, fired by the assignment above, reloads
            // this list as well.
            ProductSubGroups = await App.CompanyService.GetProductSubGroupListAsync(ProductGroup?.Code ?? "-1");
            ProductSubGroup = ProductSubGroups.FirstOrDefault(s => s.Code.Equals(filters.ProductSubGroupCode));

            ProductLines = await App.CompanyService.GetProductLineListAsync();
            ProductLine = ProductLines.FirstOrDefault(s => s.Code.Equals(filters.ProductLineCode));
            ProductLineEnabled = ProductLines.Count > 1;

            ProductStatisticsGroups = await App.CompanyService.GetProductStatisticGroupListAsync();
            ProductStatisticsGroup = ProductStatisticsGroups.FirstOrDefault(s => s.Code.Equals(filters.ProductStatisticsGroupCode));
            ProductStatisticsGroupEnabled = ProductStatisticsGroups.Count > 1;

            ItemSortingModes = await App.CompanyService.GetSystemIndicatorsAsync("ind_sortingordimp_byitem");
            // The stored enum is turned into its description string because the indicator codes
            // are compared as strings; GetFilterParams converts the chosen code back with
            // EnumerateHelper.GetValue.
            string itemSortingCode = filters.SortingMode.GetDescription();
            ItemSortingMode = ItemSortingModes.FirstOrDefault(s => s.Code.Equals(itemSortingCode));
         }
         catch (Exception x)
         {
            await Application.Current.MainPage.DisplayAlert(App.ObmenoApp.ProductName, x.Message, "Ok");
         }
         finally
         {
            IsBusy = false;
         }
      }

      /// <summary>
      /// A selection left null (its stored code is not in the list) is saved as its "all" entry:
      /// "A" for the row state, "-1" for the product lists.
      /// </summary>
      public CustomerUserFilterDetailModel GetFilterParams()
      {
         return new CustomerUserFilterDetailModel
         {
            OrderRowsFilterModeCode = OrderRowsFilterMode?.Code ?? "A",
            ProductGroupsCode = ProductGroup?.Code ?? "-1",
            ProductSubGroupCode = ProductSubGroup?.Code ?? "-1",
            ProductLineCode = ProductLine?.Code ?? "-1",
            ProductStatisticsGroupCode = ProductStatisticsGroup?.Code ?? "-1",
            SortingMode = EnumerateHelper.GetValue<OrdersSortingModeByItemType>(ItemSortingMode?.Code),
         };
      }

      /// <summary>
      /// Runs for every property, including IsBusy and the lists, not only the selections; base is
      /// called first so bindings are notified before the subgroup reload awaits.
      /// </summary>
      protected override async void OnPropertyChanged(PropertyChangedEventArgs e)
      {
         base.OnPropertyChanged(e);

         var filters = App.AppSettings.CustomerFilterDetailSettings;

         // Para que solo se cargue este código al seleccionar la propiedad ProductGroup
         if (e.PropertyName == "ProductGroup")
         {
            // Setting ProductGroup in Initialize also reaches this branch. With no group the list
            // of the "all" group ("-1") is read; a failing call is shown, as this is async void.
            try
            {
               ProductSubGroups = await App.CompanyService.GetProductSubGroupListAsync(ProductGroup?.Code ?? "-1");

               //Si no viene ninguna subfamilia seleccionar ALL
               if (ProductSubGroups.Count == 1)
                  filters.ProductSubGroupCode = "-1";

               // Example: a group whose list has one entry forces the stored code to "-1", so that
               // entry is selected only if its own code is "-1". Otherwise the previously stored
               // subgroup code is looked up, leaving the selection null when the new list lacks
               // it.
               ProductSubGroup = ProductSubGroups.FirstOrDefault(s => s.Code.Equals(filters.ProductSubGroupCode));
               // Unlike the other pickers, this one is enabled even with a single entry.
               ProductSubGroupEnabled = ProductSubGroups.Any();
            }
            catch (Exception x)
            {
               await Application.Current.MainPage.DisplayAlert(App.ObmenoApp.ProductName, x.Message, "Ok");
            }
         }

         // Only non-null, non-empty codes are copied, so a null selection keeps the previously
         // stored code here, whereas GetFilterParams writes the "all" code for it. Since this runs
         // on every change, the shared settings follow the user's picks even if the page is then
         // cancelled.
         if (OrderRowsFilterMode != null && !string.IsNullOrEmpty(OrderRowsFilterMode.Code))
         {
            filters.OrderRowsFilterModeCode = OrderRowsFilterMode.Code;
         }

         if (ProductGroup != null && !string.IsNullOrEmpty(ProductGroup.Code))
         {
            filters.ProductGroupsCode = ProductGroup.Code;
         }

         if (ProductSubGroup != null && !string.IsNullOrEmpty(ProductSubGroup.Code))
         {
            filters.ProductSubGroupCode = ProductSubGroup.Code;
         }

         if (ProductLine != null && !string.IsNullOrEmpty(ProductLine.Code))
         {
            filters.ProductLineCode = ProductLine.Code;
         }

         if (ProductStatisticsGroup != null && !string.IsNullOrEmpty(ProductStatisticsGroup.Code))
         {
            filters.ProductStatisticsGroupCode = ProductStatisticsGroup.Code;
         }
      }
   }
}

/*
 * Backs a filter and sorting settings page for order items: it loads option lists from
 * App.CompanyService and preselects the entries whose codes match the stored filter settings, with
 * the sort taken from the parameters passed to Initialize. After loading, every property change
 * copies the non-empty selection codes into the shared App.AppSettings.ItemFilterHeaderSettings
 * object in place. A product group change also reloads the subgroups, and a sorting change writes
 * to enterprise settings. ConfirmCommand builds a fresh filter model with default codes for
 * missing selections, passes it to the stored settings and pops the page. IsBusy stays true from
 * construction until Initialize ends, so nothing is written while the lists load.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Obmeno.DeliveryOrder.Models;
using Obmeno.DeliveryOrder.Models.Customer;
using Obmeno.DeliveryOrder.Models.Item;
using Obmeno.Fwk.Business.Models;
using Obmeno.Fwk.Enumerates;
using Xamarin.Forms;

namespace Obmeno.DeliveryOrder.ViewModels.Item
{
	public partial class ItemItemsOrderSettingsViewModel : ObservableObject
	{
		#region Attributes
		[ObservableProperty]
		private ObservableCollection<SystemIndicatorModel> _orderRowsFilterModes;

		[ObservableProperty]
		private ObservableCollection<CodeDescriptionModel> _productGroups;

		[ObservableProperty]
		private ObservableCollection<CodeDescriptionModel> _productSubGroups;

		[ObservableProperty]
		private ObservableCollection<CodeDescriptionModel> _productLines;

		[ObservableProperty]
		private ObservableCollection<CodeDescriptionModel> _productStatisticsGroups;


		[ObservableProperty]
		private SystemIndicatorModel _orderRowsFilterMode;

		[ObservableProperty]
		private CodeDescriptionModel _productGroup;

		/// <summary>
		/// Group, line and statistics group pickers are enabled only with more than one entry; the
		/// subgroup picker is enabled with any entry.
		/// </summary>
		[ObservableProperty]
		private bool _productGroupEnabled;

		[ObservableProperty]
		private CodeDescriptionModel _productSubGroup;

		[ObservableProperty]
		private bool _productSubGroupEnabled;

		[ObservableProperty]
		private CodeDescriptionModel _productLine;

		[ObservableProperty]
		private bool _productLineEnabled;

		[ObservableProperty]
		private CodeDescriptionModel _productStatisticsGroup;

		[ObservableProperty]
		private bool _productStatisticsGroupEnabled;



		[ObservableProperty]
		private ObservableCollection<SystemIndicatorModel> _itemSortingModes;

		[ObservableProperty]
		private SystemIndicatorModel _itemSortingMode;

		[ObservableProperty]
		private bool _isBusy;


		[ObservableProperty]
		private ImageSource _confirmImage;

		/// <summary>
		/// Stays None unless ConfirmCommand runs, so a caller can tell a confirmed close from a
		/// back navigation.
		/// </summary>
		public DialogResultType DialogResult { get; private set; } = DialogResultType.None;

		#endregion Attributes

		public ICommand ConfirmCommand { get; }

		public ItemItemsOrderSettingsViewModel()
		{
			// Initialize clears it once its selections are set.
			IsBusy = true;

			ConfirmImage = ImageSource.FromFile("check_04_wf.png");

			// These empty models are placeholders; Initialize replaces them with FirstOrDefault
			// matches, which are null when no code matches.
			OrderRowsFilterMode = new SystemIndicatorModel();

			ProductGroup = new CodeDescriptionModel();

			ProductSubGroup = new CodeDescriptionModel();

			ProductLine = new CodeDescriptionModel();

			ProductStatisticsGroup = new CodeDescriptionModel();

			ItemSortingModes = new ObservableCollection<SystemIndicatorModel>();

			ItemSortingMode = new SystemIndicatorModel();

			// DialogResult is set before the pop, and GetFilterParams reads the selections as they
			// are at that moment; PopAsync is not awaited.
			ConfirmCommand = new Command(() =>
			{
				DialogResult = DialogResultType.Yes;

				ItemUserFilterHeaderModel filters = GetFilterParams();

				App.AppSettings.ItemFilterHeaderSettings.Update(filters);

				Application.Current.MainPage.Navigation.PopAsync();
			});
		}

		/// <summary>
		/// Being async void, callers cannot await it; exceptions raised in the loads are caught and
		/// shown as an alert, and the finally block always clears IsBusy.
		/// </summary>
		public async void Initialize(ItemUserFilterHeaderModel userFilterParams)
		{
			try
			{
				IsBusy = true;

				// Reads the same stored object that OnPropertyChanged writes into, while the
				// sorting mode comes from userFilterParams instead.
				ItemUserFilterHeaderModel filters = App.AppSettings.ItemFilterHeaderSettings;

				this.ItemSortingModes = await App.CompanyService.GetSystemIndicatorsAsync("ind_sortingordimp_byitem");

				// The enum's description string is compared with indicator codes, so a description
				// that matches no code leaves ItemSortingMode null.
				string sortingCode = EnumerateHelper.GetDescription(userFilterParams.SortingMode);

				this.ItemSortingMode = this.ItemSortingModes.FirstOrDefault(s => s.Code.Equals(sortingCode));

				this.OrderRowsFilterModes = await App.CompanyService.GetSystemIndicatorsAsync("ind_tipovisual_ordimp");

				this.OrderRowsFilterMode = this.OrderRowsFilterModes.FirstOrDefault(s => s.Code.Equals(filters.OrderRowsFilterModeCode));

				this.ProductGroups = await App.CompanyService.GetProductGroupListAsync();

				this.ProductGroup = this.ProductGroups.FirstOrDefault(s => s.Code.Equals(filters.ProductGroupsCode));

				// For example, a group list with a single entry leaves the group picker disabled
				// on that entry.
				ProductGroupEnabled = ProductGroups.Count > 1;

				ProductSubGroups = new ObservableCollection<CodeDescriptionModel>();

				// Subgroups depend on the selected group; "-1" is sent when no stored group code
				// matched.
				this.ProductSubGroups = await App.CompanyService.GetProductSubGroupListAsync(ProductGroup?.Code ?? "-1");

				this.ProductSubGroup = this.ProductSubGroups.FirstOrDefault(s => s.Code.Equals(filters.ProductSubGroupCode));
				ProductSubGroupEnabled = ProductSubGroups.Any();

				this.ProductLines = await App.CompanyService.GetProductLineListAsync();

				this.ProductLine = this.ProductLines.FirstOrDefault(s => s.Code.Equals(filters.ProductLineCode));
				ProductLineEnabled = ProductLines.Count > 1;

				this.ProductStatisticsGroups = await App.CompanyService.GetProductStatisticGroupListAsync();

				this.ProductStatisticsGroup = this.ProductStatisticsGroups.FirstOrDefault(s => s.Code.Equals(filters.ProductStatisticsGroupCode));
				ProductStatisticsGroupEnabled = ProductStatisticsGroups.Count > 1;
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
		/// Missing selections fall back to "A" for the display mode and "-1" for each code, and the
		/// sort code is converted to the enum through GetValue.
		/// </summary>
		public ItemUserFilterHeaderModel GetFilterParams()
		{
			return new ItemUserFilterHeaderModel
			{
				OrderRowsFilterModeCode = this.OrderRowsFilterMode?.Code ?? "A",
				ProductGroupsCode = this.ProductGroup?.Code ?? "-1",
				ProductSubGroupCode = this.ProductSubGroup?.Code ?? "-1",
				ProductLineCode = this.ProductLine?.Code ?? "-1",
				ProductStatisticsGroupCode = this.ProductStatisticsGroup?.Code ?? "-1",
				SortingMode = (ItemSortingMode?.Code).GetValue<OrdersSortingModeByItemType>()
			};
		}

		protected override async void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(e);

			// While the constructor and Initialize set lists and selections, this guard stops subgroup reloads
			// and settings writes. Setting IsBusy back to false raises its own change event, which
			// passes the guard, so the current selections are copied into the stored filters once
			// loading ends.
			if (IsBusy) return;

			// Changes are made to the shared settings object itself, not to a copy.
			ItemUserFilterHeaderModel filters = App.AppSettings.ItemFilterHeaderSettings;

			switch (e.PropertyName)
			{
				case nameof(ProductGroup):
					try
					{
						this.ProductSubGroups = await App.CompanyService.GetProductSubGroupListAsync(this.ProductGroup?.Code ?? "-1");
						// A one-entry subgroup list resets the stored subgroup code to "-1", so
						// the next line selects the entry coded "-1", or null if none has that
						// code.
						if (ProductSubGroups.Count == 1) filters.ProductSubGroupCode = "-1";
						// Assigning ProductSubGroup raises another change that runs this method
						// again and stores the new subgroup code.
						this.ProductSubGroup = this.ProductSubGroups.FirstOrDefault(s => s.Code.Equals(filters.ProductSubGroupCode));
						ProductSubGroupEnabled = ProductSubGroups.Any();
					}
					catch (Exception ex)
					{
						await Application.Current.MainPage.DisplayAlert(App.ObmenoApp.ProductName, ex.Message, "Ok");
					}

					break;

				case nameof(ItemSortingMode):
					// Stores the code under the same key used to load the sorting list in
					// Initialize.
					App.ObmenoApp.EnterpriseSettings.SetValue("ind_sortingordimp_byitem", this.ItemSortingMode.Code);

					break;

				default:
					break;
			}

			// Runs after every change, including IsBusy and the Enabled flags; null or empty codes
			// are skipped, so the previous stored code is kept.
			if (this.OrderRowsFilterMode != null && !String.IsNullOrEmpty(this.OrderRowsFilterMode.Code))
			{
				filters.OrderRowsFilterModeCode = this.OrderRowsFilterMode.Code;
			}

			if (this.ProductGroup != null && !String.IsNullOrEmpty(this.ProductGroup.Code))
			{
				filters.ProductGroupsCode = this.ProductGroup.Code;
			}

			if (this.ProductSubGroup != null && !String.IsNullOrEmpty(this.ProductSubGroup.Code))
			{
				filters.ProductSubGroupCode = this.ProductSubGroup.Code;
			}

			if (this.ProductLine != null && !String.IsNullOrEmpty(this.ProductLine.Code))
			{
				filters.ProductLineCode = this.ProductLine.Code;
			}

			if (this.ProductStatisticsGroup != null && !String.IsNullOrEmpty(this.ProductStatisticsGroup.Code))
			{
				filters.ProductStatisticsGroupCode = this.ProductStatisticsGroup.Code;
			}
		}

	}
}

/*
 * Backs a delivery entry screen where a scanned barcode is checked against one order row and added
 * as a delivered quantity. One of two Initialize overloads fixes whether the row comes from a
 * per-customer or a per-item order view. Read then loads the item's units, and BarcodeReceived
 * fills stock and average-weight data from the scan. The step commands change net, pieces or
 * parcels and recompute the others through the company service or the average values.
 * AddRow_Execute validates the row against the header's stock-check mode, posts it, reloads the
 * order row and clears the inputs, and every property change re-evaluates whether that command can
 * run.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Obmeno.DeliveryOrder.Models;
using Obmeno.DeliveryOrder.Models.Customer;
using Obmeno.DeliveryOrder.Models.Item;
using Obmeno.DeliveryOrder.Views;
using Obmeno.Fwk.Business.Barcodes;
using Obmeno.Fwk.Business.Models;
using GoodsQuantity = Obmeno.Fwk.Business.Models.GoodsQuantity;
using WarehouseItemUmModel = Obmeno.Fwk.Business.Models.WarehouseItemUmModel;
using Obmeno.Fwk.Enumerates;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace Obmeno.DeliveryOrder.ViewModels
{
	public partial class ItemDeliveryMode2ViewModel : ObservableObject
	{
		#region private

		/// <summary>
		/// Set by whichever Initialize overload ran last; Read and AddRow_Execute branch on it to
		/// pick the customer or the item header and detail pair.
		/// </summary>
		private ViewModeType _viewMode;
		/// <summary>
		/// Hosting page, used for alerts and to push the barcode entry page modally.
		/// </summary>
		private readonly ContentPage _page;

		#endregion

		public ItemDeliveryMode2ViewModel(ContentPage page)
		{
			_page = page;

			IsInitializing = true;
			// Starts empty, so the conversion checks in the Calculate methods find no units and
			// leave quantities alone until Read replaces it.
			Ums = new ObservableCollection<WarehouseItemUmModel>();
			// The commands are created before any observable property is assigned, because
			// OnPropertyChanged casts AddRowCommand and calls ChangeCanExecute on it, which would
			// fail on a null command.
			AddRowCommand = new Command(AddRow_Execute, AddRow_CanExecute);
			GoToEntryBarcodeCommand = new Command(GoToEntryBarcode_Execute);
			NetIncreaseCommand = new Command(NetIncrease_Execute);
			NetDecreaseCommand = new Command(NetDecrease_Execute);
			PieceIncreaseCommand = new Command(PieceIncrease_Execute);
			PieceDecreaseCommand = new Command(PieceDecrease_Execute);
			ParcelIncreaseCommand = new Command(ParcelIncrease_Execute);
			ParcelDecreaseCommand = new Command(ParcelDecrease_Execute);
			// All three quantity inputs start disabled; SetEnalbles turns some of them on once a
			// barcode has been received.
			IsParcelsEnabled = false;
			IsPiecesEnabled = false;
			BarcodeInfo = new DetailInfoModel();
			StockQuantityColor = Color.Green;
			IsNetEnabled = false;
		}

		public ICommand AddRowCommand { get; }
		public ICommand GoToEntryBarcodeCommand { get; }
		public ICommand NetIncreaseCommand { get; }
		public ICommand NetDecreaseCommand { get; }
		public ICommand PieceIncreaseCommand { get; }
		public ICommand PieceDecreaseCommand { get; }
		public ICommand ParcelIncreaseCommand { get; }
		public ICommand ParcelDecreaseCommand { get; }

		/// <summary>
		/// Detail of the last scan; replaced on every barcode and read by CalculateParcels for
		/// AveragePieces.
		/// </summary>
		public DetailInfoModel BarcodeInfo { get; private set; }
		/// <summary>
		/// Only the pair matching _viewMode is read; the other pair keeps whatever it held, which
		/// is null unless the other Initialize overload ran before.
		/// </summary>
		public CustomerOrderHeaderModel HeaderCustomer { get; private set; }
		public CustomerOrderDetailModel DetailCustomer { get; private set; }
		public ItemOrderHeaderModel HeaderItem { get; private set; }
		public ItemOrderDetailModel DetailItem { get; private set; }

		public ObmenoBarcode EntryBarcode { get; private set; }

		public ImageSource BarcodeButtonImage
			=> ImageSource.FromFile("barcode.png");
		public ImageSource AddRowButtonImage
			=> ImageSource.FromFile("add_row.png");


		/// <summary>
		/// Sets up customer mode: customer, place, document number and carrier come from the
		/// header, while item code, unit and quantities come from the detail. Scan fields and the
		/// three quantities are reset and the average-weight mode is Nothing, so the description
		/// shows the fixed no-weight text. Read must follow to load the units.
		/// </summary>
		public void Initialize(CustomerOrderHeaderModel header, CustomerOrderDetailModel detail)
		{
			_viewMode = ViewModeType.ByCustomer;
			IsInitializing = true;
			HeaderCustomer = header;
			DetailCustomer = detail;            
			Customer = HeaderCustomer.Customer;
            Place = HeaderCustomer.Place;
            FullDocumentNumber = HeaderCustomer.FullDocumentNumber;
            Carrier1 = HeaderCustomer.Carrier1;
            ItemCode = DetailCustomer.WarehouseItemCode;
			ItemDescription = DetailCustomer.WarehouseItemDescription;
			UmCode = DetailCustomer.UmCode;
			BarcodeItemDescription = "-";
			BarcodeItemDescription = "-";
			OrderQuantityDescription = DetailCustomer.OrderQuantityFormatted;
			OrderQuantitiesFormatted = DetailCustomer.OrderQuantitiesFormatted;
			DeliveryQuantityDescription = DetailCustomer.DeliveryQuantityFormatted;
			DeliveryQuantitiesFormatted = DetailCustomer.DeliveryQuantitiesFormatted;
			DeltaQuantityDescription = DetailCustomer.DeltaQuantityFormatted;
			DeltaQuantitiesFormatted = DetailCustomer.DeltaQuantitiesFormatted;
			DeliveryLevel = DetailCustomer.DeliveryLevel;
			DeliveryColor = DetailCustomer.DeliveryColor;
			DeliveryStatusColor = DetailCustomer.DeliveryStatusColor;
			OrderTraceabilityInfo = DetailCustomer.TraceabilityInfo;
            StockQuantity = decimal.Zero;
            StockQuantityFormatted = "0";
            StockUmCode = "-";
            Net = decimal.Zero;
			Pieces = 0;
			Parcels = 0;
			AverageWeightMode = AverageWeightModeType.Nothing;
			AverageWeightModeDescription = GetAverageWeightModeDescription();
			IsInitializing = false;

		}

		/// <summary>
		/// Mirror of the customer overload with the roles swapped: here the header carries item
		/// code, description and unit, while the detail carries customer, place, document number
		/// and carrier.
		/// </summary>
		public void Initialize(ItemOrderHeaderModel header, ItemOrderDetailModel detail)
		{
			_viewMode = ViewModeType.ByItem;
			IsInitializing = true;
			HeaderItem = header;
			DetailItem = detail;
			Customer = DetailItem.Customer;
			Place = DetailItem.Place;
			FullDocumentNumber = DetailItem.FullDocumentNumber;
			Carrier1 = DetailItem.Carrier1;
			ItemCode = HeaderItem.WarehouseItemCode;
			ItemDescription = HeaderItem.WarehouseItemDescription;
			UmCode = HeaderItem.UmCode;
			BarcodeItemDescription = "-";
			BarcodeItemDescription = "-";
			OrderQuantityDescription = DetailItem.OrderQuantityFormatted;
			OrderQuantitiesFormatted = DetailItem.OrderQuantitiesFormatted;
			DeliveryQuantityDescription = DetailItem.DeliveryQuantityFormatted;
			DeliveryQuantitiesFormatted = DetailItem.DeliveryQuantitiesFormatted;
			DeltaQuantityDescription = DetailItem.DeltaQuantityFormatted;
			DeltaQuantitiesFormatted = DetailItem.DeltaQuantitiesFormatted;
			DeliveryLevel = DetailItem.DeliveryLevel;
			DeliveryColor = DetailItem.DeliveryColor;
			DeliveryStatusColor = DetailItem.DeliveryStatusColor;
			OrderTraceabilityInfo = DetailItem.TraceabilityInfo;
			StockQuantity = decimal.Zero;
			StockQuantityFormatted = "0";
			StockUmCode = "-";
			Net = decimal.Zero;
			Pieces = 0;
			Parcels = 0;
			AverageWeightMode = AverageWeightModeType.Nothing;
			AverageWeightModeDescription = GetAverageWeightModeDescription();
			IsInitializing = false;
		}

		/// <summary>
		/// Loads the unit list for the ordered item code, so it depends on _viewMode and on the
		/// detail or header set by Initialize. A failure shows an alert on the app's main page and
		/// leaves Ums as it was.
		/// </summary>
		public async Task Read()
		{
			try
			{
				IsLoading = true;
				switch (_viewMode)
				{
					case ViewModeType.ByCustomer:
						Ums = await App.CompanyService.GetUmsByItemAsync(DetailCustomer.WarehouseItemCode);
						break;
					case ViewModeType.ByItem:
						Ums = await App.CompanyService.GetUmsByItemAsync(HeaderItem.WarehouseItemCode);
						break;
				}
			}
			catch (Exception ex) { await Application.Current.MainPage.DisplayAlert(App.ObmenoApp.ProductName, ex.Message, "Ok"); }
			finally { IsLoading = false; }
		}

		/// <summary>
		/// Fills the scan fields from the service's detail info, resets the quantities to zero and
		/// makes the enabled inputs follow the new average-weight mode. GetDetailInfo returns an
		/// empty model after showing an alert, so a failed lookup still fills the fields from that
		/// empty model; the method returns true in every case.
		/// </summary>
		public async Task<bool> BarcodeReceived(ObmenoBarcode barcode)
		{
			BarcodeInfo = await GetDetailInfo(barcode);
			Barcode = barcode.BarcodeString;
			BarcodeItemCode = BarcodeInfo.WarehouseItemCode;
			BarcodeItemDescription = BarcodeInfo.WarehouseItemDescription;
			StockQuantity = BarcodeInfo.AvailableQuantity;
			StockQuantityFormatted = BarcodeInfo.AvailableQuantityFormatted;
			StockQuantityColor = Color.Green;
			// Zero or negative stock is only flagged here; whether it blocks the add depends on
			// the stock-check mode at add time.
			if (StockQuantity <= decimal.Zero)
			{
				StockQuantityColor = Color.DarkRed;
			}
			StockUmCode = BarcodeInfo.UmCode;
			AverageNet = BarcodeInfo.AverageNet;
			AverageWeightMode = BarcodeInfo.AverageWeightMode;
			AverageWeightModeDescription = GetAverageWeightModeDescription();
			Net = decimal.Zero;
			Pieces = 0;
			Parcels = 0;
			// Green marks a scan waiting to be added; AddRow_Execute sets dark red after posting.
			DeliveryStatusColor = Color.DarkGreen;
			SetEnalbles();

			return true;
		}

		/// <summary>
		/// Each changed handler refreshes the enabled inputs, then recomputes the other quantities.
		/// The handlers are async void, so the step command returns at the first await and the
		/// recalculation finishes later. Quantities set during recalculation go only through the
		/// property setters and do not call these handlers again, so conversions never chain.
		/// </summary>
		private async void NetChanged()
		{
			SetEnalbles();
			await CalculateNet();
		}

		private async void PiecesChanged()
		{
			SetEnalbles();
			await CalculatePieces();
		}

		private async void ParcelsChanged()
		{
			SetEnalbles();
			await CalculateParcels();
		}

		/// <summary>
		/// On a service error an alert is shown and an empty model is returned instead of throwing.
		/// </summary>
		private async Task<DetailInfoModel> GetDetailInfo(ObmenoBarcode barcode)
		{
			try
			{
				return await App.CompanyService.GetDetailInfoByBarcode(barcode.BarcodeString);
			}
			catch (Exception ex) { await _page.DisplayAlert(App.ObmenoApp.ProductName, ex.Message, "Ok"); }
			return new DetailInfoModel();
		}

		/// <summary>
		/// On failure the current quantities are returned, so the callers leave the fields as they
		/// are.
		/// </summary>
		private async Task<GoodsQuantity> GetQuantityByConversions(string warehouseItemCode, string umCode, decimal quantity)
		{
			try
			{
				return await App.CompanyService.GetQuantityByConversions(warehouseItemCode, umCode, quantity);
			}
			catch (Exception ex) { await _page.DisplayAlert(App.ObmenoApp.ProductName, ex.Message, "Ok"); }
			return new GoodsQuantity { Net = Net, Pieces = Pieces, Parcels = Parcels };
		}

		/// <summary>
		/// Returns false with ValidationReason set. The caller decides from CheckExistQuantityMode
		/// whether that blocks or only asks the user. The NotBlocking text is worded as a question for
		/// the Yes/No dialog.
		/// </summary>
		public async Task<bool> IsValidRowByCustomer(string barcode, decimal goodsQuantity, string umCode, decimal net, int pieces, int parcels, int pallets)
		{
			// Checks run in this order and the first failure wins: barcode, quantity, unit, then
			// stock. For example, a zero quantity together with an empty unit reports the quantity
			// reason.
			if (string.IsNullOrEmpty(barcode))
			{
				ValidationReason = "Codice a barre non valido";
				return false;
			}

			if (goodsQuantity <= decimal.Zero)
			{
				ValidationReason = "Quantità non valida.";
				return false;
			}

			if (string.IsNullOrEmpty(umCode))
			{
				ValidationReason = "Unità di misura non valida.";
				return false;
			}

			switch (HeaderCustomer.CheckExistQuantityMode)
			{
				// None and unrecognised modes skip the stock lookup entirely.
				case DetailCheckExistQuantityModeType.None:
					ValidationReason = string.Empty;
					break;
				case DetailCheckExistQuantityModeType.Blocking:
					// The stock lookup is not wrapped in a try, so a service error propagates to
					// the caller, where AddRow_Execute's catch shows it.
					var stockInfo = await App.CompanyService.GetAvailableQuantityDeliveryByBarcode(barcode);
					if (!stockInfo.IsAvailableQuantity(goodsQuantity, umCode, net, pieces, parcels, pallets))
					{
						ValidationReason = "Quantità disponibile non sufficiente.";
						return false;
					}

					break;
				case DetailCheckExistQuantityModeType.NotBlocking:
					stockInfo = await App.CompanyService.GetAvailableQuantityDeliveryByBarcode(barcode);
					if (!stockInfo.IsAvailableQuantity(goodsQuantity, umCode, net, pieces, parcels, pallets))
					{
						ValidationReason = "Quantità disponibile non sufficiente. Vuoi proseguire?";
						return false;
					}

					break;
				default:
					ValidationReason = string.Empty;
					break;
			}

			ValidationReason = string.Empty;
			return true;
		}

		/// <summary>
		/// Same checks as IsValidRowByCustomer, but the stock-check mode comes from HeaderItem, so
		/// it needs the item-mode Initialize.
		/// </summary>
		public async Task<bool> IsValidRowByItem(string barcode, decimal goodsQuantity, string umCode, decimal net, int pieces, int parcels, int pallets)
		{
			if (string.IsNullOrEmpty(barcode))
			{
				ValidationReason = "Codice a barre non valido";
				return false;
			}

			if (goodsQuantity <= decimal.Zero)
			{
				ValidationReason = "Quantità non valida.";
				return false;
			}

			if (string.IsNullOrEmpty(umCode))
			{
				ValidationReason = "Unità di misura non valida.";
				return false;
			}
			switch (HeaderItem.CheckExistQuantityMode)
			{
				case DetailCheckExistQuantityModeType.None:
					ValidationReason = string.Empty;
					break;
				case DetailCheckExistQuantityModeType.Blocking:
					var stockInfo = await App.CompanyService.GetAvailableQuantityDeliveryByBarcode(barcode);
					if (!stockInfo.IsAvailableQuantity(goodsQuantity, umCode, net, pieces, parcels, pallets))
					{
						ValidationReason = "Quantità disponibile non sufficiente.";
						return false;
					}

					break;
				case DetailCheckExistQuantityModeType.NotBlocking:
					stockInfo = await App.CompanyService.GetAvailableQuantityDeliveryByBarcode(barcode);
					if (!stockInfo.IsAvailableQuantity(goodsQuantity, umCode, net, pieces, parcels, pallets))
					{
						ValidationReason = "Quantità disponibile non sufficiente. Vuoi proseguire?";
						return false;
					}

					break;
				default:
					ValidationReason = string.Empty;
					break;
			}

			ValidationReason = string.Empty;
			return true;
		}

		/// <summary>
		/// Posts the row and returns true only if the service call completes without throwing;
		/// otherwise the error is shown on the page.
		/// </summary>
		private async Task<bool> AddDeliveryOrderRowByQuantity(Guid deliveryGuid, Guid orderGuid, Guid orderRowGuid, string barcode, decimal goodsQuantity, string umCode, decimal net, int pieces, int parcels, int pallets)
		{
			try
			{
				await App.CompanyService.AddDeliveryOrderRowByQuantity(deliveryGuid, orderGuid, orderRowGuid, barcode, goodsQuantity, umCode, net, pieces, parcels, pallets);
				return true;
			}
			catch (Exception ex) { await _page.DisplayAlert(App.ObmenoApp.ProductName, ex.Message, "Ok"); }
			return false;
		}

		/// <summary>
		/// Maps the detail's calculate field name to the quantity the order row is measured in,
		/// e.g. "qta_pezzi" with 4 pieces gives 4. An unrecognised name gives zero, which
		/// validation rejects as an invalid quantity and AddRow_Execute treats as blocking.
		/// </summary>
		private decimal GetQuantity(string calculateFieldName, decimal net, int pieces, int parcels, int pallets)
		{
			switch (calculateFieldName)
			{
				case "qta_netto":
					return net;
				case "qta_pezzi":
					return pieces;
				case "qta_colli":
					return parcels;
				default:
					return decimal.Zero;
			}
		}

		/// <summary>
		/// Builds the label shown beside the average weight, e.g. ByParcel with AverageNet 12.5
		/// gives " per collo | 12.50", using the current culture's separators for N2. Nothing and
		/// unrecognised modes give fixed text regardless of AverageNet.
		/// </summary>
		private string GetAverageWeightModeDescription()
		{
			string description;
			switch (AverageWeightMode)
			{
				case AverageWeightModeType.Nothing:
					description = " no | 0,00";
					break;
				case AverageWeightModeType.ByPieces:
					description = $" per pezzo | {AverageNet:N2}";
					break;
				case AverageWeightModeType.ByParcel:
					description = $" per collo | {AverageNet:N2}";
					break;
				case AverageWeightModeType.ByPallets:
					description = $" per pallet| {AverageNet:N2}";
					break;
				default:
					description = " no | 0,00";
					break;
			}
			return description;
		}

		/// <summary>
		/// Chooses which quantity inputs are editable for each average-weight mode: Nothing enables
		/// all three, ByPieces and ByPallets disable net, and ByParcel leaves only parcels. Parcels
		/// stays enabled in every listed mode, and a mode not listed leaves the flags untouched.
		/// </summary>
		private void SetEnalbles()
		{
			switch (AverageWeightMode)
			{
				case AverageWeightModeType.Nothing:
					IsParcelsEnabled = true;
					IsPiecesEnabled = true;
					IsNetEnabled = true;
					break;
				case AverageWeightModeType.ByPieces:
					IsParcelsEnabled = true;
					IsPiecesEnabled = true;
					IsNetEnabled = false;
					break;
				case AverageWeightModeType.ByParcel:
					IsParcelsEnabled = true;
					IsPiecesEnabled = false;
					IsNetEnabled = false;
					break;
				case AverageWeightModeType.ByPallets:
					IsParcelsEnabled = true;
					IsPiecesEnabled = true;
					IsNetEnabled = false;
					break;
			}
		}

		/// <summary>
		/// In Nothing mode, converts a net edit into pieces and parcels through the service, using
		/// the default unit. Conversion needs a non-default unit for pieces, a non-default unit for
		/// parcels and a default unit whose field is net; otherwise IsConversionEnabled is false
		/// and pieces and parcels keep their values. With average weights, a net edit changes
		/// nothing else.
		/// </summary>
		private async Task CalculateNet()
		{
			WarehouseItemUmModel warehouseItemUmModel;
			GoodsQuantity quantityByConversions;
			switch (AverageWeightMode)
			{
				case AverageWeightModeType.Nothing:
					IsConversionEnabled = Ums.Any(u => {
						if (u.IsDefault)
							return false;
						return u.CalculateField.Equals("qta_pezzi");
					}) && Ums.Any(u => {
						if (u.IsDefault)
							return false;
						return u.CalculateField.Equals("qta_colli");
					}) && Ums.Any(u => {
						if (!u.IsDefault)
							return false;
						return u.CalculateField.Equals("qta_netto");
					});
					if (!IsConversionEnabled)
						return;
					// First cannot fail here because the Any check above used the same predicate.
					warehouseItemUmModel = Ums.First(u => {
						if (!u.IsDefault)
							return false;
						return u.CalculateField.Equals("qta_netto");
					});
					// Converts from the ordered item code, not the scanned one.
					quantityByConversions = await GetQuantityByConversions(ItemCode, warehouseItemUmModel.UmCode, Net);
					Pieces = quantityByConversions.Pieces;
					Parcels = quantityByConversions.Parcels;
					break;
				case AverageWeightModeType.ByPieces:
				case AverageWeightModeType.ByParcel:
				case AverageWeightModeType.ByPallets:
					return;
			}
		}

		/// <summary>
		/// Same pattern as CalculateNet with pieces as the source, so which quantity drives the
		/// service conversion depends on the calculate field of the default unit. With average
		/// weights, net is derived locally: ByPieces with AverageNet 1.25 and 4 pieces gives net
		/// 5.00.
		/// </summary>
		private async Task CalculatePieces()
		{
			WarehouseItemUmModel warehouseItemUmModel;
			GoodsQuantity quantityByConversions;
			switch (AverageWeightMode)
			{
				case AverageWeightModeType.Nothing:
					IsConversionEnabled = Ums.Any(u => {
						if (u.IsDefault)
							return false;
						return u.CalculateField.Equals("qta_netto");
					}) && Ums.Any(u => {
						if (u.IsDefault)
							return false;
						return u.CalculateField.Equals("qta_colli");
					}) && Ums.Any(u => {
						if (!u.IsDefault)
							return false;
						return u.CalculateField.Equals("qta_pezzi");
					});
					if (!IsConversionEnabled)
						return;
					warehouseItemUmModel = Ums.First(u => {
						if (!u.IsDefault)
							return false;
						return u.CalculateField.Equals("qta_pezzi");
					});
					quantityByConversions = await GetQuantityByConversions(ItemCode, warehouseItemUmModel.UmCode, Pieces);
					Parcels = quantityByConversions.Parcels;
					Net = quantityByConversions.Net;
					break;
				case AverageWeightModeType.ByPieces:
					Net = AverageNet * Pieces;
					break;
				// In ByParcel mode net follows the parcel count, even though it was pieces that
				// changed.
				case AverageWeightModeType.ByParcel:
					Net = AverageNet * Parcels;
					break;
				case AverageWeightModeType.ByPallets:
					return;
			}
		}

		/// <summary>
		/// Parcels version of the same conversion. In ByParcel mode both other quantities are
		/// derived: 3 parcels with AveragePieces 6 and AverageNet 10 give 18 pieces and net 30.
		/// </summary>
		private async Task CalculateParcels()
		{
			WarehouseItemUmModel warehouseItemUmModel;
			GoodsQuantity quantityByConversions;
			switch (AverageWeightMode)
			{
				case AverageWeightModeType.Nothing:
					IsConversionEnabled = Ums.Any(u => {
						if (u.IsDefault)
							return false;
						return u.CalculateField.Equals("qta_netto");
					}) && Ums.Any(u => {
						if (u.IsDefault)
							return false;
						return u.CalculateField.Equals("qta_pezzi");
					}) && Ums.Any(u => {
						if (!u.IsDefault)
							return false;
						return u.CalculateField.Equals("qta_colli");
					});
					if (!IsConversionEnabled)
						return;
					warehouseItemUmModel = Ums.First(u => {
						if (!u.IsDefault)
							return false;
						return u.CalculateField.Equals("qta_colli");
					});
					quantityByConversions = await GetQuantityByConversions(ItemCode, warehouseItemUmModel.UmCode, Parcels);
					Pieces = quantityByConversions.Pieces;
					Net = quantityByConversions.Net;
					break;
				case AverageWeightModeType.ByPieces:
					Net = AverageNet * Pieces;
					break;
				case AverageWeightModeType.ByParcel:
					Pieces = Parcels * BarcodeInfo.AveragePieces;
					Net = AverageNet * Parcels;
					break;
				case AverageWeightModeType.ByPallets:
					return;
			}
		}

		/// <summary>
		/// AddRow_CanExecute reads several observable properties, so any property change re-queries
		/// it; this is how IsLoading and the cleared inputs disable the add button.
		/// </summary>
		protected override void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(e);
			((Command)AddRowCommand).ChangeCanExecute();
		}

		/// <summary>
		/// The generated properties below raise change notifications, which also refresh the add
		/// command through OnPropertyChanged.
		/// </summary>
		[ObservableProperty]
		private bool isLoading;
		[ObservableProperty]
		private string customer;
		[ObservableProperty]
		private string place;
		[ObservableProperty]
		private string carrier1;
		[ObservableProperty]
		private string fullDocumentNumber;
		[ObservableProperty]
		private string itemDescription;
		[ObservableProperty]
		private string itemCode;
		[ObservableProperty]
		private string barcodeItemDescription;
		[ObservableProperty]
		private string barcodeItemCode;
		[ObservableProperty]
		private string umCode;
		[ObservableProperty]
		private string orderQuantityDescription;
		[ObservableProperty] 
        private string orderQuantitiesFormatted;
		[ObservableProperty] 
        private string deliveryQuantitiesFormatted;
		[ObservableProperty] 
        private string deliveryQuantityDescription;
		[ObservableProperty] 
        private string deltaQuantitiesFormatted;
		[ObservableProperty] 
        private string deltaQuantityDescription;
		[ObservableProperty] 
        private decimal stockQuantity;
		[ObservableProperty] 
        private Color stockQuantityColor;
		[ObservableProperty] 
        private string stockQuantityFormatted;
		[ObservableProperty] 
        private string stockUmCode;
		[ObservableProperty] 
        private decimal deliveryLevel;
		[ObservableProperty] 
        private Color deliveryColor;
		[ObservableProperty] 
        private Color deliveryStatusColor;
		[ObservableProperty] 
        private string orderTraceabilityInfo;
		/// <summary>
		/// Set by the IsValidRow methods; empty after a passing check, and shown as the alert or
		/// question text when adding fails validation.
		/// </summary>
		[ObservableProperty] 
        private string validationReason;
		/// <summary>
		/// The three entered quantities; all of them must be positive for a row to be addable.
		/// </summary>
		[ObservableProperty] 
        private decimal net;
		[ObservableProperty] 
        private int pieces;
		[ObservableProperty] 
        private int parcels;
		[ObservableProperty] 
        private string barcode;
		[ObservableProperty] 
        private bool isConversionEnabled;
		[ObservableProperty] 
        private AverageWeightModeType averageWeightMode;
		[ObservableProperty] 
        private string averageWeightModeDescription;
		[ObservableProperty] 
        private bool isParcelsEnabled;
		[ObservableProperty] 
        private bool isPiecesEnabled;
		[ObservableProperty] 
        private bool isNetEnabled;
		/// <summary>
		/// Average net weight from the scanned barcode, used both in the mode description and to
		/// derive net from pieces or parcels.
		/// </summary>
		[ObservableProperty] 
        private decimal averageNet;
		/// <summary>
		/// Plain field, so replacing it in Read raises no notification.
		/// </summary>
		private ObservableCollection<WarehouseItemUmModel> Ums;
		/// <summary>
		/// Public field, not a notifying property; true from construction until an Initialize
		/// overload finishes assigning values.
		/// </summary>
		public bool IsInitializing;

		private async void AddRow_Execute()
		{
			try
			{
				// Disables the add button until this add ends, so a second tap adds nothing.
				IsLoading = true;
				// Both branches copy the inputs into locals before any await, so the values
				// validated and posted are the ones present when the tap happened.
				switch (_viewMode)
				{
					case ViewModeType.ByCustomer:
						Guid deliveryGuid = DetailCustomer.DeliveryGuid;
						Guid orderGuid = DetailCustomer.OrderGuid;
						Guid orderRowGuid = DetailCustomer.OrderRowGuid;
						string barcode = Barcode;
						string um = UmCode;
						decimal net = Net;
						int pieces = Pieces;
						int parcels = Parcels;
						string calculateFieldName = DetailCustomer.CalculateFieldName;
						// Pallets are passed as zero; this screen has no pallet input.
						decimal quantity = GetQuantity(calculateFieldName, net, pieces, parcels, 0);
						if (!await IsValidRowByCustomer(barcode, quantity, um, net, pieces, parcels, 0))
						{
							// Blocking mode stops here. NotBlocking mode continues only when the user
							// answers yes. A zero quantity stops here in every mode (barcode and
							// unit are already required by AddRow_CanExecute).
							switch (quantity > decimal.Zero ? HeaderCustomer.CheckExistQuantityMode : DetailCheckExistQuantityModeType.Blocking)
							{
								case DetailCheckExistQuantityModeType.None:
									break;
								case DetailCheckExistQuantityModeType.Blocking:
									await _page.DisplayAlert(App.ObmenoApp.ProductName, ValidationReason, "Ok");
									return;
								case DetailCheckExistQuantityModeType.NotBlocking:
									if (!await _page.DisplayAlert(App.ObmenoApp.ProductName, ValidationReason, "Si", "No"))
									{
										return;
									}
									break;
								default:
									return;
							}
						}

						// Errors are shown inside the helper, which then returns false, so a failed
						// add keeps the line and the inputs as they are.
						if (!await AddDeliveryOrderRowByQuantity(deliveryGuid, orderGuid, orderRowGuid, barcode, quantity, um, net, pieces, parcels, 0))
							return;
						// Reloads the order row so the order, delivered and delta figures include
						// the new row. If this reload throws, the row is already posted and the
						// outer catch only shows the message, leaving the inputs as they are.
						DetailCustomer = await App.CompanyService.GetOrderDetailByCustomerAsync(deliveryGuid, orderGuid, orderRowGuid);
						OrderQuantityDescription = DetailCustomer.OrderQuantityFormatted;
						OrderQuantitiesFormatted = DetailCustomer.OrderQuantitiesFormatted;
						DeliveryQuantityDescription = DetailCustomer.DeliveryQuantityFormatted;
						DeliveryQuantitiesFormatted = DetailCustomer.DeliveryQuantitiesFormatted;
						DeltaQuantityDescription = DetailCustomer.DeltaQuantityFormatted;
						DeltaQuantitiesFormatted = DetailCustomer.DeltaQuantitiesFormatted;
						DeliveryLevel = DetailCustomer.DeliveryLevel;
						DeliveryColor = DetailCustomer.DeliveryColor;
						DeliveryStatusColor = DetailCustomer.DeliveryStatusColor;
						OrderTraceabilityInfo = DetailCustomer.TraceabilityInfo;
						// BarcodeItemCode and its description go back to "-", not empty, but the
						// empty Barcode alone keeps the add command disabled until the next scan.
						// DeliveryStatusColor was just copied from the reloaded detail and is
						// overwritten with dark red below.
						Barcode = string.Empty;
						BarcodeItemCode = "-";
						BarcodeItemDescription = "-";
						StockQuantity = decimal.Zero;
						StockQuantityFormatted = "0";
						StockUmCode = "-";
						Net = decimal.Zero;
						Pieces = 0;
						Parcels = 0;
						DeliveryStatusColor = Color.DarkRed;
                        break;
					case ViewModeType.ByItem:
						// Same flow as the customer branch, using DetailItem for the keys and the
						// calculate field and HeaderItem for the stock-check mode.
						Guid deliveryGuid1 = DetailItem.DeliveryGuid;
						Guid orderGuid1 = DetailItem.OrderGuid;
						Guid orderRowGuid1 = DetailItem.OrderRowGuid;
						string barcode1 = Barcode;
						string um1 = UmCode;
						decimal net1 = Net;
						int pieces1 = Pieces;
						int parcels1 = Parcels;
						string calculateFieldName1 = DetailItem.CalculateFieldName;
						decimal quantity1 = GetQuantity(calculateFieldName1, net1, pieces1, parcels1, 0);
						if (!await IsValidRowByItem(barcode1, quantity1, um1, net1, pieces1, parcels1, 0))
						{
							switch (quantity1 > decimal.Zero ? HeaderItem.CheckExistQuantityMode : DetailCheckExistQuantityModeType.Blocking)
							{
								case DetailCheckExistQuantityModeType.None:
									break;
								case DetailCheckExistQuantityModeType.Blocking:
									await _page.DisplayAlert(App.ObmenoApp.ProductName, ValidationReason, "Ok");
									return;
								case DetailCheckExistQuantityModeType.NotBlocking:
									if (!await _page.DisplayAlert(App.ObmenoApp.ProductName, ValidationReason, "Si", "No"))
									{
										return;
									}
									break;
								default:
									return;
							}
						}

						if (!await AddDeliveryOrderRowByQuantity(deliveryGuid1, orderGuid1, orderRowGuid1, barcode1, quantity1, um1, net1, pieces1, parcels1, 0))
							return;
						// The reloaded row comes from the item-side query.
						DetailItem = await App.CompanyService.GetOrderDetailByItemAsync(deliveryGuid1, orderGuid1, orderRowGuid1);
						OrderQuantityDescription = DetailItem.OrderQuantityFormatted;
						OrderQuantitiesFormatted = DetailItem.OrderQuantitiesFormatted;
						DeliveryQuantityDescription = DetailItem.DeliveryQuantityFormatted;
						DeliveryQuantitiesFormatted = DetailItem.DeliveryQuantitiesFormatted;
						DeltaQuantityDescription = DetailItem.DeltaQuantityFormatted;
						DeltaQuantitiesFormatted = DetailItem.DeltaQuantitiesFormatted;
						DeliveryLevel = DetailItem.DeliveryLevel;
						DeliveryColor = DetailItem.DeliveryColor;
						DeliveryStatusColor = DetailItem.DeliveryStatusColor;
						OrderTraceabilityInfo = DetailItem.TraceabilityInfo;
						Barcode = string.Empty;
						BarcodeItemCode = "-";
						BarcodeItemDescription = "-";
						StockQuantity = decimal.Zero;
						StockQuantityFormatted = "0";
						StockUmCode = "-";
						Net = decimal.Zero;
						Pieces = 0;
						Parcels = 0;
						DeliveryStatusColor = Color.DarkRed;
                        break;
				}
			}
			catch (Exception ex)
			{
				await _page.DisplayAlert(App.ObmenoApp.ProductName, ex.Message, "OK");
			}
			finally
			{
				IsLoading = false;
			}
		}

		/// <summary>
		/// A row can be added only while nothing is loading or being added, with a scanned barcode,
		/// a resolved item, a unit and all three quantities positive. In Package mode pieces are not
		/// editable, so they only become positive through the AveragePieces conversion.
		/// </summary>
		private bool AddRow_CanExecute()
		{
			return !IsLoading && !string.IsNullOrEmpty(Barcode) && !string.IsNullOrEmpty(BarcodeItemCode) && !string.IsNullOrEmpty(BarcodeItemDescription) && !string.IsNullOrEmpty(UmCode) && Pieces > 0 && Parcels > 0 && Net > decimal.Zero;
		}

		/// <summary>
		/// Opens the manual barcode entry page modally. The Disappearing handler is attached before
		/// pushing and forwards the typed barcode to BarcodeReceived only when the page closed with
		/// Ok; cancelling leaves the current scan in place.
		/// </summary>
		private async void GoToEntryBarcode_Execute()
		{
			try
			{
				var page = new EntryBarcodePage();
				page.Disappearing += async (sender, e) =>
				{
					if (page.ViewModel.DialogResult == DialogResultType.Ok)
					{
						EntryBarcode = page.ViewModel.Barcode;
						await BarcodeReceived(EntryBarcode);
					}
				};
				page.Initialize();
				await _page.Navigation.PushModalAsync(page);
			}
			catch (Exception ex)
			{
				await _page.DisplayAlert(App.ObmenoApp.ProductName, ex.Message, "OK");
			}
		}

		/// <summary>
		/// Net steps by 0.1. Decrease only runs while net is positive and stops at zero, so a value
		/// that is not a multiple of 0.1 never goes below zero.
		/// </summary>
		private void NetIncrease_Execute()
		{
			try
			{
				Net += 0.1M;
				NetChanged();
			}
			catch (Exception ex)
			{
				_page.DisplayAlert(App.ObmenoApp.ProductName, ex.Message, "OK");
			}
		}

		private void NetDecrease_Execute()
		{
			try
			{
				if (Net > decimal.Zero)
				{
					Net = Math.Max(Net - 0.1M, decimal.Zero);
					NetChanged();
				}
			}
			catch (Exception ex)
			{
				_page.DisplayAlert(App.ObmenoApp.ProductName, ex.Message, "OK");
			}
		}

		/// <summary>
		/// Pieces and parcels step by one with no upper bound; decreases run only above zero, so
		/// these counts never go negative.
		/// </summary>
		private void PieceIncrease_Execute()
		{
			try
			{
				Pieces++;
				PiecesChanged();
			}
			catch (Exception ex)
			{
				_page.DisplayAlert(App.ObmenoApp.ProductName, ex.Message, "OK");
			}
		}

		private void PieceDecrease_Execute()
		{
			try
			{
				if (Pieces > 0)
				{
					Pieces--;
					PiecesChanged();
				}
			}
			catch (Exception ex)
			{
				_page.DisplayAlert(App.ObmenoApp.ProductName, ex.Message, "OK");
			}
		}

		private void ParcelIncrease_Execute()
		{
			try
			{
				Parcels++;
				ParcelsChanged();
			}
			catch (Exception ex)
			{
				_page.DisplayAlert(App.ObmenoApp.ProductName, ex.Message, "OK");
			}
		}

		private void ParcelDecrease_Execute()
		{
			try
			{
				if (Parcels > 0)
				{
					Parcels--;
					ParcelsChanged();
				}
			}
			catch (Exception ex)
			{
				_page.DisplayAlert(App.ObmenoApp.ProductName, ex.Message, "OK");
			}
		}
	}
}

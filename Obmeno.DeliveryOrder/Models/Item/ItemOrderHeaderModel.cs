/*
 * Turns one data row into a bindable summary of an item across the day's orders, holding the read
 * values in observable properties that the CommunityToolkit generator produces from the underscore
 * fields. The display values (formatted quantities, delivered percentage, delta, state letter and
 * colours) are computed on every read from OrderQuantity and DeliveryQuantity. The setters of
 * those two quantities raise change notifications for each value derived from them, so a bound
 * view redraws when a quantity is set again. Quantity formatting reads the company's decimal count
 * from App.ObmenoApp.CompanyInfo at each read, so that object must exist before these getters run.
 */
using System;
using CommunityToolkit.Mvvm.ComponentModel;
using Obmeno.Fwk.Data;
using Obmeno.Fwk.Enumerates;
using Xamarin.Forms;

namespace Obmeno.DeliveryOrder.Models.Item
{
    /// <summary>
    /// One item of the day's deliveries, summed over the orders that ask for it; the computed
    /// values follow CustomerOrderHeaderModel.
    /// </summary>
    public partial class ItemOrderHeaderModel : ObservableObject
    {
        /// <summary>
        /// Every column read below must be present in the row.
        /// </summary>
        public ItemOrderHeaderModel(System.Data.DataRow row)
        {
            this.DeliveryGuid = row.GetFieldValue<Guid>("guid_delivery");
            this.WarehouseItemCode = row.GetFieldValue<string>("cod_art");
            this.WarehouseItemDescription = row.GetFieldValue<string>("des_art");
            this.UmCode = row.GetFieldValue<string>("cod_um_doc");
            // OrdersCount is taken as read from the row; nothing in this class counts the orders
            // itself.
            this.OrdersCount = row.GetFieldValue<int>("num_ordini");
            this.OrderQuantity = row.GetFieldValue<decimal>("qta_merce_ord");
            this.OrderPieces = row.GetFieldValue<int>("qta_pezzi_ord");
            this.OrderParcels = row.GetFieldValue<int>("qta_colli_ord");
            this.OrderPallets = row.GetFieldValue<int>("qta_pallet_ord");
            this.DeliveryQuantity = row.GetFieldValue<decimal>("qta_merce_evas");
            this.ShelfOrderNumber = row.GetFieldValue<int>("num_ordine_scaffale");
            this.ShelfBarcode = row.GetFieldValue<string>("id_barcode_scaffale");
            this.ProductGroupCode = row.GetFieldValue<string>("cod_gruppo_merc");
            this.ProductSubGroupCode = row.GetFieldValue<string>("cod_sottogruppo_merc");
            this.ProductLineCode = row.GetFieldValue<string>("cod_linea_prod");
            this.ProductStatisticsGroupCode = row.GetFieldValue<string>("cod_gruppo_stat");
            // The stock-check mode is only stored here; no image or colour is derived from it in
            // this class.
            this.CheckExistQuantityMode = row.GetFieldValue<DetailCheckExistQuantityModeType>("ind_ctr_esist_disp_evas");
        }

        [ObservableProperty]
        private Guid _deliveryGuid;
        [ObservableProperty]
        private string _warehouseItemCode;
        [ObservableProperty]
        private string _warehouseItemDescription;
        [ObservableProperty]
        private string _umCode;
        [ObservableProperty]
        private int _ordersCount;
        // Quantità
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(OrderQuantityFormatted))]
        [NotifyPropertyChangedFor(nameof(DeliveryLevel))]
        [NotifyPropertyChangedFor(nameof(DeltaQuantity))]
        [NotifyPropertyChangedFor(nameof(DeltaQuantityFormatted))]
        [NotifyPropertyChangedFor(nameof(DeltaQuantityColor))]
        [NotifyPropertyChangedFor(nameof(DeliveryState))]
        [NotifyPropertyChangedFor(nameof(DeliveryColor))]
        private decimal _orderQuantity;
        /// <summary>
        /// Pieces, parcels and pallets feed only OrderQuantitiesFormatted; the percentage, delta,
        /// state and colours use the goods quantity alone.
        /// </summary>
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(OrderQuantitiesFormatted))]
        private int _orderPieces;
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(OrderQuantitiesFormatted))]
        private int _orderParcels;
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(OrderQuantitiesFormatted))]
        private int _orderPallets;
        /// <summary>
        /// Set again after an order page closes, so everything computed from it is refreshed.
        /// </summary>
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(DeliveryQuantityFormatted))]
        [NotifyPropertyChangedFor(nameof(DeliveryLevel))]
        [NotifyPropertyChangedFor(nameof(DeltaQuantity))]
        [NotifyPropertyChangedFor(nameof(DeltaQuantityFormatted))]
        [NotifyPropertyChangedFor(nameof(DeltaQuantityColor))]
        [NotifyPropertyChangedFor(nameof(DeliveryState))]
        [NotifyPropertyChangedFor(nameof(DeliveryColor))]
        private decimal _deliveryQuantity;
        // Scaffale
        [ObservableProperty]
        private int _shelfOrderNumber;
        [ObservableProperty]
        private string _shelfBarcode;
        // Classificazione articolo
        [ObservableProperty]
        private string _productGroupCode;
        [ObservableProperty]
        private string _productSubGroupCode;
        [ObservableProperty]
        private string _productLineCode;
        [ObservableProperty]
        private string _productStatisticsGroupCode;
        [ObservableProperty]
        private DetailCheckExistQuantityModeType _checkExistQuantityMode;

        /// <summary>
        /// Uses the "N" standard format with the company's decimal count under the current culture:
        /// with 2 decimals, 1234.5 becomes "1,234.50" in an English culture.
        /// </summary>
        public string OrderQuantityFormatted
        {
            get
            {
                var decimals = App.ObmenoApp.CompanyInfo.QuantityNumberOfDecimal;
                return this.OrderQuantity.ToString(string.Format("N{0}", decimals));
            }
        }

        public string OrderQuantitiesFormatted
        {
            get
            {
                // For example, 12 pieces, 3 parcels and 1 pallet give "12| 3| 1".
                return string.Format("{0}| {1}| {2}", this.OrderPieces, this.OrderParcels, this.OrderPallets);
            }
        }

        public string DeliveryQuantityFormatted
        {
            get
            {
                var decimals = App.ObmenoApp.CompanyInfo.QuantityNumberOfDecimal;
                return this.DeliveryQuantity.ToString(string.Format("N{0}", decimals));
            }
        }

        /// <summary>
        /// Percentage of the ordered quantity already delivered; 0 when nothing was ordered.
        /// </summary>
        public decimal DeliveryLevel
        {
            get
            {
                if (this.OrderQuantity == 0)
                    return 0;
                // The division runs before the multiplication and nothing is rounded: 6 delivered
                // of 8 ordered gives 100 * 0.75 = 75, and 1 of 3 gives 33.33… to decimal's full
                // precision.
                return 100 * (this.DeliveryQuantity / this.OrderQuantity);
            }
        }

        /// <summary>
        /// Positive means surplus, negative means shortfall.
        /// </summary>
        public decimal DeltaQuantity
        {
            get
            {
                // For example, 10 ordered and 12 delivered give 2, while 10 ordered and 7
                // delivered give -3.
                return this.DeliveryQuantity - this.OrderQuantity;
            }
        }

        public string DeltaQuantityFormatted
        {
            get
            {
                var decimals = App.ObmenoApp.CompanyInfo.QuantityNumberOfDecimal;
                // Same format as the other quantities, so a shortfall keeps its minus sign, e.g.
                // -3 shows as "-3.00" with 2 decimals.
                return this.DeltaQuantity.ToString(string.Format("N{0}", decimals));
            }
        }

        public Color DeltaQuantityColor
        {
            get
            {
                // An exact delivery is green, a surplus goldenrod and a shortfall red.
                if (this.DeltaQuantity == 0)
                    return Color.Green;
                else if (this.DeltaQuantity > 0)
                    return Color.Goldenrod;
                else
                    return Color.Red;
            }
        }

        /// <summary>
        /// I nothing delivered, P partly delivered, E delivered exactly, S delivered more.
        /// </summary>
        public string DeliveryState
        {
            get
            {
                // The zero check comes first, so an item with nothing ordered and nothing
                // delivered is "I", while nothing ordered but 5 delivered falls through to "S".
                if (this.DeliveryQuantity == 0)
                    return "I";

                if (this.DeliveryQuantity < this.OrderQuantity)
                    return "P";

                if (this.DeliveryQuantity == this.OrderQuantity)
                    return "E";

                return "S";
            }
        }

        public Color DeliveryColor
        {
            get
            {
                // An equal delivery counts as within the order, so only a surplus turns dark
                // goldenrod; a shortfall stays dark green here, unlike DeltaQuantityColor.
                if (this.DeliveryQuantity <= this.OrderQuantity)
                    return Color.DarkGreen;

                return Color.DarkGoldenrod;
            }
        }
    }
}

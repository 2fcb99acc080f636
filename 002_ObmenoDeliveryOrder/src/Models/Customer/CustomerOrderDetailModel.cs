using System;
using System.Text;
using CommunityToolkit.Mvvm.ComponentModel;
using Obmeno.Fwk.Data;
using Xamarin.Forms;

namespace Obmeno.DeliveryOrder.Models.Customer
{
    /// <summary>
    /// One row of a customer order: the item ordered, the quantities ordered and delivered, and
    /// the values the row template shows, computed as CustomerOrderHeaderModel computes them.
    /// </summary>
    public partial class CustomerOrderDetailModel : ObservableObject
    {
        public CustomerOrderDetailModel()
        {
        }

        /// <summary>
        /// Every column read below must be present in the row.
        /// </summary>
        public CustomerOrderDetailModel(System.Data.DataRow row)
        {
            this.DeliveryGuid = row.GetFieldValue<Guid>("guid_delivery");
            this.OrderGuid = row.GetFieldValue<Guid>("guid_ordine");
            this.OrderRowGuid = row.GetFieldValue<Guid>("guid_ordine_riga");
            this.RowNumber = row.GetFieldValue<int>("num_riga");
            this.WarehouseItemCode = row.GetFieldValue<string>("cod_art");
            this.WarehouseItemDescription = row.GetFieldValue<string>("des_art");
            this.UmCode = row.GetFieldValue<string>("cod_um_doc");
            this.CalculateFieldName = row.GetFieldValue<string>("des_nome_campo_calc_codumdoc");
            this.OrderQuantity = row.GetFieldValue<decimal>("qta_merce_ord");
            this.OrderPieces = row.GetFieldValue<int>("qta_pezzi_ord");
            this.OrderParcels = row.GetFieldValue<int>("qta_colli_ord");
            this.OrderPallets = row.GetFieldValue<int>("qta_pallet_ord");
            this.DeliveryQuantity = row.GetFieldValue<decimal>("qta_merce_evas");
            this.DeliveryPieces = row.GetFieldValue<int>("qta_pezzi_evas");
            this.DeliveryParcels = row.GetFieldValue<int>("qta_colli_evas");
            this.DeliveryPallets = row.GetFieldValue<int>("qta_pallet_evas");
            this.RoundId = row.GetFieldValue<int?>("id_partita");
            this.BatchId = row.GetFieldValue<int?>("id_lotto");
            this.ExpiredDate = row.GetFieldValue<DateTime?>("dat_scadenza");
            this.ShelfOrderNumber = row.GetFieldValue<int>("num_ordine_scaffale");
            this.ShelfBarcode = row.GetFieldValue<string>("id_barcode_scaffale");
            this.ProductGroupCode = row.GetFieldValue<string>("cod_gruppo_merc");
            this.ProductSubGroupCode = row.GetFieldValue<string>("cod_sottogruppo_merc");
            this.ProductLineCode = row.GetFieldValue<string>("cod_linea_prod");
            this.ProductStatisticsGroupCode = row.GetFieldValue<string>("cod_gruppo_stat");
        }

        [ObservableProperty]
        private Guid _deliveryGuid;
        [ObservableProperty]
        private Guid _orderGuid;
        [ObservableProperty]
        private Guid _orderRowGuid;
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(WarehouseItemDescriptionWithNumber))]
        private int _rowNumber;
        [ObservableProperty]
        private string _warehouseItemCode;
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(WarehouseItemDescriptionWithNumber))]
        private string _warehouseItemDescription;
        [ObservableProperty]
        private string _umCode;
        [ObservableProperty]
        private string _calculateFieldName;
        // Quantità
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(OrderQuantityFormatted))]
        [NotifyPropertyChangedFor(nameof(DeliveryLevel))]
        [NotifyPropertyChangedFor(nameof(DeltaQuantity))]
        [NotifyPropertyChangedFor(nameof(DeltaQuantityFormatted))]
        [NotifyPropertyChangedFor(nameof(DeliveryColor))]
        [NotifyPropertyChangedFor(nameof(DeliveryStatusColor))]
        [NotifyPropertyChangedFor(nameof(OrderRowState))]
        private decimal _orderQuantity;
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(OrderQuantitiesFormatted))]
        [NotifyPropertyChangedFor(nameof(DeltaQuantitiesFormatted))]
        private int _orderPieces;
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(OrderQuantitiesFormatted))]
        [NotifyPropertyChangedFor(nameof(DeltaQuantitiesFormatted))]
        private int _orderParcels;
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(OrderQuantitiesFormatted))]
        [NotifyPropertyChangedFor(nameof(DeltaQuantitiesFormatted))]
        private int _orderPallets;
        /// <summary>
        /// The delivered quantity feeds the percentage, the delta, the colours and the row state,
        /// so each of them is refreshed when it changes.
        /// </summary>
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(DeliveryQuantityFormatted))]
        [NotifyPropertyChangedFor(nameof(DeliveryLevel))]
        [NotifyPropertyChangedFor(nameof(DeltaQuantity))]
        [NotifyPropertyChangedFor(nameof(DeltaQuantityFormatted))]
        [NotifyPropertyChangedFor(nameof(DeliveryColor))]
        [NotifyPropertyChangedFor(nameof(DeliveryStatusColor))]
        [NotifyPropertyChangedFor(nameof(OrderRowState))]
        private decimal _deliveryQuantity;
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(DeliveryQuantitiesFormatted))]
        [NotifyPropertyChangedFor(nameof(DeltaQuantitiesFormatted))]
        private int _deliveryPieces;
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(DeliveryQuantitiesFormatted))]
        [NotifyPropertyChangedFor(nameof(DeltaQuantitiesFormatted))]
        private int _deliveryParcels;
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(DeliveryQuantitiesFormatted))]
        [NotifyPropertyChangedFor(nameof(DeltaQuantitiesFormatted))]
        private int _deliveryPallets;
        // Tracciabilità
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(TraceabilityInfo))]
        private int? _roundId;
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(TraceabilityInfo))]
        private int? _batchId;
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(TraceabilityInfo))]
        private DateTime? _expiredDate;
        // Scaffale
        [ObservableProperty]
        private int _shelfOrderNumber;
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(HasShelfBarcode))]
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

        /// <summary>
        /// The row number is padded to three digits, so row 7 shows as "007 | description".
        /// </summary>
        public string WarehouseItemDescriptionWithNumber
        {
            get { return $"{RowNumber:000} | {WarehouseItemDescription}"; }
        }

        public string OrderQuantityFormatted
        {
            get
            {
                var decimals = App.ObmenoApp.CompanyInfo.QuantityNumberOfDecimal;
                return this.OrderQuantity.ToString(string.Format("N{0}", decimals));
            }
        }

        /// <summary>
        /// Pieces, parcels and pallets in a fixed order, e.g. "12| 3| 1".
        /// </summary>
        public string OrderQuantitiesFormatted
        {
            get
            {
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

        public string DeliveryQuantitiesFormatted
        {
            get
            {
                return string.Format("{0}| {1}| {2}", this.DeliveryPieces, this.DeliveryParcels, this.DeliveryPallets);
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
                return this.DeliveryQuantity - this.OrderQuantity;
            }
        }

        public string DeltaQuantityFormatted
        {
            get
            {
                var decimals = App.ObmenoApp.CompanyInfo.QuantityNumberOfDecimal;
                return this.DeltaQuantity.ToString(string.Format("N{0}", decimals));
            }
        }

        /// <summary>
        /// Delivered minus ordered pieces, parcels and pallets, e.g. "-2| 0| 0".
        /// </summary>
        public string DeltaQuantitiesFormatted
        {
            get
            {
                return string.Format("{0}| {1}| {2}", this.DeliveryPieces - this.OrderPieces, this.DeliveryParcels - this.OrderParcels, this.DeliveryPallets - this.OrderPallets);
            }
        }

        /// <summary>
        /// An exact or short delivery shows dark green; only a surplus shows dark goldenrod.
        /// </summary>
        public Color DeliveryColor
        {
            get
            {
                if (this.DeliveryQuantity <= this.OrderQuantity)
                    return Color.DarkGreen;

                return Color.DarkGoldenrod;
            }
        }

        /// <summary>
        /// Dark red while nothing is delivered on the row, otherwise the delivery colour.
        /// </summary>
        public Color DeliveryStatusColor
        {
            get
            {
                if (this.DeliveryQuantity == 0)
                    return Color.DarkRed;

                return this.DeliveryColor;
            }
        }

        /// <summary>
        /// "E" once the ordered quantity is reached with something delivered, otherwise "I": the
        /// codes the row filter uses.
        /// </summary>
        public string OrderRowState
        {
            get
            {
                if (this.DeliveryQuantity != 0 && this.DeliveryQuantity >= this.OrderQuantity)
                    return "E";

                return "I";
            }
        }

        public bool HasShelfBarcode => !string.IsNullOrEmpty(this.ShelfBarcode);

        /// <summary>
        /// Batch then lot-round, then the expiry date, e.g. "L12P3 | SCAD. 31/12/2026".
        /// </summary>
        public string TraceabilityInfo
        {
            get
            {
                var traceability = new StringBuilder();
                if (BatchId != null)
                    traceability.Append(string.Format("L{0}", BatchId.Value));
                if (RoundId != null)
                    traceability.Append(string.Format("P{0}", RoundId.Value));

                traceability.Append(" | SCAD. " + ExpiredDate?.ToString(App.ObmenoApp.CompanyInfo.Culture.DateTimeFormat.ShortDatePattern));

                return traceability.ToString();
            }
        }

        /// <summary>
        /// Takes the delivered quantity and counts of a reread copy of this row.
        /// </summary>
        public void UpdateDeliveryQuantity(CustomerOrderDetailModel detail)
        {
            this.DeliveryQuantity = detail.DeliveryQuantity;
            this.DeliveryPieces = detail.DeliveryPieces;
            this.DeliveryParcels = detail.DeliveryParcels;
            this.DeliveryPallets = detail.DeliveryPallets;
        }
    }
}

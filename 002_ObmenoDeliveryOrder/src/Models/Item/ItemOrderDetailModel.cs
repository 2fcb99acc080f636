using System;
using System.Text;
using CommunityToolkit.Mvvm.ComponentModel;
using Obmeno.Fwk.Business;
using Obmeno.Fwk.Data;
using Obmeno.Fwk.Enumerates;
using Xamarin.Forms;

namespace Obmeno.DeliveryOrder.Models.Item
{
    /// <summary>
    /// One order row of an item in the by-item flow: the order it belongs to (customer, place,
    /// document, carrier, state) and the row's quantities. Order values are computed as
    /// CustomerOrderHeaderModel computes them, row values as CustomerOrderDetailModel does.
    /// </summary>
    public partial class ItemOrderDetailModel : ObservableObject
    {
        public ItemOrderDetailModel()
        {
        }

        /// <summary>
        /// Every column read below must be present in the row.
        /// </summary>
        public ItemOrderDetailModel(System.Data.DataRow row)
        {
            this.DeliveryGuid = row.GetFieldValue<Guid>("guid_delivery");
            this.OrderGuid = row.GetFieldValue<Guid>("guid_ordine");
            this.OrderRowGuid = row.GetFieldValue<Guid>("guid_ordine_riga");
            this.Customer = row.GetFieldValue<string>("des_clifor");
            this.Place = row.GetFieldValue<string>("des_sede");
            this.Number = row.GetFieldValue<int>("num_doc");
            this.Serial = row.GetFieldValue<string>("sig_serie_doc");
            // An empty carrier shows as "-" so the label is never blank.
            this.Carrier1 = row.GetFieldValue<string>("des_vettore").Coalesce("-");
            this.IsOrderClosed = row.GetFieldValue<bool>("flg_elaborato");
            this.IsOrderPrinted = row.GetFieldValue<bool>("flg_doc_stampato");
            this.CheckExistQuantityMode = row.GetFieldValue<DetailCheckExistQuantityModeType>("ind_ctr_esist_disp_evas");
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
        }

        [ObservableProperty]
        private Guid _deliveryGuid;
        [ObservableProperty]
        private Guid _orderGuid;
        [ObservableProperty]
        private Guid _orderRowGuid;
        // Ordine
        [ObservableProperty]
        private string _customer;
        [ObservableProperty]
        private string _place;
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(FullDocumentNumber))]
        private int _number;
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(FullDocumentNumber))]
        private string _serial;
        [ObservableProperty]
        private string _carrier1;
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(OrderClosedImage))]
        private bool _isOrderClosed;
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(IsOrderPrintedImage))]
        private bool _isOrderPrinted;
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(QuantityCheckModeImage))]
        private DetailCheckExistQuantityModeType _checkExistQuantityMode;
        // Riga
        [ObservableProperty]
        private string _umCode;
        [ObservableProperty]
        private string _calculateFieldName;
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(OrderQuantityFormatted))]
        [NotifyPropertyChangedFor(nameof(DeliveryLevel))]
        [NotifyPropertyChangedFor(nameof(DeltaQuantity))]
        [NotifyPropertyChangedFor(nameof(DeltaQuantityFormatted))]
        [NotifyPropertyChangedFor(nameof(DeliveryState))]
        [NotifyPropertyChangedFor(nameof(DeliveryColor))]
        [NotifyPropertyChangedFor(nameof(DeliveryStatusColor))]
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
        /// Set again after a delivery page closes, so everything computed from it is refreshed.
        /// </summary>
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(DeliveryQuantityFormatted))]
        [NotifyPropertyChangedFor(nameof(DeliveryLevel))]
        [NotifyPropertyChangedFor(nameof(DeltaQuantity))]
        [NotifyPropertyChangedFor(nameof(DeltaQuantityFormatted))]
        [NotifyPropertyChangedFor(nameof(DeliveryState))]
        [NotifyPropertyChangedFor(nameof(DeliveryColor))]
        [NotifyPropertyChangedFor(nameof(DeliveryStatusColor))]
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

        /// <summary>
        /// Number alone when there is no serial, e.g. "125", otherwise "125/A".
        /// </summary>
        public string FullDocumentNumber
        {
            get
            {
                if (string.IsNullOrEmpty(Serial))
                    return string.Format("{0}", this.Number);

                return string.Format("{0}/{1}", this.Number, this.Serial);
            }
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
        /// I nothing delivered, P partly delivered, E delivered exactly, S delivered more.
        /// </summary>
        public string DeliveryState
        {
            get
            {
                if (this.DeliveryQuantity == 0)
                    return "I";

                if (this.DeliveryQuantity < this.OrderQuantity)
                    return "P";

                if (this.DeliveryQuantity == this.OrderQuantity)
                    return "E";

                return "S";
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
        /// A null image source leaves the icon empty for open orders.
        /// </summary>
        public ImageSource OrderClosedImage
        {
            get
            {
                if (this.IsOrderClosed)
                    return ImageSource.FromFile("padlock.png");
                return null;
            }
        }

        /// <summary>
        /// A null image source leaves the icon empty for orders that are not printed.
        /// </summary>
        public ImageSource IsOrderPrintedImage
        {
            get
            {
                if (this.IsOrderPrinted)
                    return ImageSource.FromFile("printer.png");
                return null;
            }
        }

        /// <summary>
        /// Each stock-check mode has its own icon colour.
        /// </summary>
        public ImageSource QuantityCheckModeImage
        {
            get
            {
                switch (CheckExistQuantityMode)
                {
                    case DetailCheckExistQuantityModeType.Blocking:
                        return ImageSource.FromFile("check_red.png");
                    case DetailCheckExistQuantityModeType.None:
                        return ImageSource.FromFile("check_green.png");
                    case DetailCheckExistQuantityModeType.NotBlocking:
                        return ImageSource.FromFile("check_yellow.png");
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// Takes the delivered quantity and counts of a reread copy of this row.
        /// </summary>
        public void UpdateDeliveryQuantity(ItemOrderDetailModel detail)
        {
            this.DeliveryQuantity = detail.DeliveryQuantity;
            this.DeliveryPieces = detail.DeliveryPieces;
            this.DeliveryParcels = detail.DeliveryParcels;
            this.DeliveryPallets = detail.DeliveryPallets;
        }
    }
}

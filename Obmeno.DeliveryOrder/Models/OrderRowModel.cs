/*
 * Serves as the base for bindable order-row models: the protected constructor copies one data
 * row's keys, unit, ordered and delivered quantities and traceability into observable properties
 * generated from the underscore fields. The display values (formatted quantities, delivered
 * percentage, deltas, colours and traceability text) are recomputed on each read. Each setter they
 * depend on raises change notifications for them, so a view redraws when UpdateDeliveryQuantity
 * copies in fresh delivered values. Formatting reads App.ObmenoApp.CompanyInfo at each read, for
 * the quantity decimal count and the date pattern.
 */
using System;
using System.Text;
using CommunityToolkit.Mvvm.ComponentModel;
using Obmeno.Fwk.Data;
using Xamarin.Forms;

namespace Obmeno.DeliveryOrder.Models
{
    /// <summary>
    /// One order row: its keys, the quantities ordered and delivered, its traceability and the
    /// values the row templates show, computed as CustomerOrderHeaderModel computes them. The rows
    /// of a customer order (CustomerOrderDetailModel) and the orders of an item
    /// (ItemOrderDetailModel) add what they show besides.
    /// </summary>
    public abstract partial class OrderRowModel : ObservableObject
    {
        /// <summary>
        /// Leaves every value at its default (empty Guids, zero quantities, null strings and null
        /// traceability) for derived classes that fill the values themselves.
        /// </summary>
        protected OrderRowModel()
        {
        }

        /// <summary>
        /// Every column read below must be present in the row.
        /// </summary>
        protected OrderRowModel(System.Data.DataRow row)
        {
            this.DeliveryGuid = row.GetFieldValue<Guid>("guid_delivery");
            this.OrderGuid = row.GetFieldValue<Guid>("guid_ordine");
            this.OrderRowGuid = row.GetFieldValue<Guid>("guid_ordine_riga");
            this.UmCode = row.GetFieldValue<string>("cod_um_doc");
            // CalculateFieldName is stored as read; nothing in this class uses it.
            this.CalculateFieldName = row.GetFieldValue<string>("des_nome_campo_calc_codumdoc");
            this.OrderQuantity = row.GetFieldValue<decimal>("qta_merce_ord");
            this.OrderPieces = row.GetFieldValue<int>("qta_pezzi_ord");
            this.OrderParcels = row.GetFieldValue<int>("qta_colli_ord");
            this.OrderPallets = row.GetFieldValue<int>("qta_pallet_ord");
            this.DeliveryQuantity = row.GetFieldValue<decimal>("qta_merce_evas");
            this.DeliveryPieces = row.GetFieldValue<int>("qta_pezzi_evas");
            this.DeliveryParcels = row.GetFieldValue<int>("qta_colli_evas");
            this.DeliveryPallets = row.GetFieldValue<int>("qta_pallet_evas");
            // Lot-round, batch and expiry are nullable, so a row without traceability keeps nulls,
            // and TraceabilityInfo leaves out the matching parts.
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
        private decimal _orderQuantity;
        /// <summary>
        /// Each ordered count notifies both its own text and DeltaQuantitiesFormatted, which
        /// subtracts it from the delivered count of the same kind.
        /// </summary>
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
        /// Set again after a delivery page closes, so the percentage, the delta and the colours
        /// computed from it are refreshed.
        /// </summary>
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(DeliveryQuantityFormatted))]
        [NotifyPropertyChangedFor(nameof(DeliveryLevel))]
        [NotifyPropertyChangedFor(nameof(DeltaQuantity))]
        [NotifyPropertyChangedFor(nameof(DeltaQuantityFormatted))]
        [NotifyPropertyChangedFor(nameof(DeliveryColor))]
        [NotifyPropertyChangedFor(nameof(DeliveryStatusColor))]
        private decimal _deliveryQuantity;
        /// <summary>
        /// The delivered counts are copied together by UpdateDeliveryQuantity; each setter
        /// refreshes the delivered text and the delta text.
        /// </summary>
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
        /// The "N" format with the company's decimal count, under the current culture: with 3
        /// decimals, 2.5 becomes "2.500" in an English culture.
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

        public string DeliveryQuantitiesFormatted
        {
            get
            {
                // Same layout as the ordered counts, so the two texts line up slot by slot.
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
                // The result is not capped: 15 delivered of 10 ordered gives 100 * 1.5 = 150.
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
                // For example, 10 ordered and 7 delivered give -3.
                return this.DeliveryQuantity - this.OrderQuantity;
            }
        }

        public string DeltaQuantityFormatted
        {
            get
            {
                var decimals = App.ObmenoApp.CompanyInfo.QuantityNumberOfDecimal;
                // The sign is kept, so a shortfall of 3 shows as "-3.00" with 2 decimals.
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
                // Each count is subtracted on its own and never summed: 10 pieces ordered and 8
                // delivered put -2 in the first slot.
                return string.Format("{0}| {1}| {2}", this.DeliveryPieces - this.OrderPieces, this.DeliveryParcels - this.OrderParcels, this.DeliveryPallets - this.OrderPallets);
            }
        }

        public Color DeliveryColor
        {
            get
            {
                // Delivery up to and including the ordered quantity is dark green; only a surplus
                // turns dark goldenrod.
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
                // This check runs before DeliveryColor is consulted, so a row with nothing
                // delivered is dark red instead of dark green.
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
                // The batch part comes before the round part; with only a round of 3 the text
                // starts "P3", and with neither id it starts directly with " | SCAD.".
                var traceability = new StringBuilder();
                if (BatchId != null)
                    traceability.Append(string.Format("L{0}", BatchId.Value));
                if (RoundId != null)
                    traceability.Append(string.Format("P{0}", RoundId.Value));

                // When ExpiredDate is null the ?. chain yields null, and string concatenation
                // treats null as empty, so the text ends at "SCAD. " with no date. The date
                // pattern comes from the company culture.
                traceability.Append(" | SCAD. " + ExpiredDate?.ToString(App.ObmenoApp.CompanyInfo.Culture.DateTimeFormat.ShortDatePattern));

                return traceability.ToString();
            }
        }

        /// <summary>
        /// Takes the delivered quantity and counts of a reread copy of this row.
        /// </summary>
        public void UpdateDeliveryQuantity(OrderRowModel detail)
        {
            // Only the delivered values change; keys, ordered quantities and traceability keep
            // their values. detail must not be null. Each assignment raises its own notifications,
            // so the level, deltas and colours refresh.
            this.DeliveryQuantity = detail.DeliveryQuantity;
            this.DeliveryPieces = detail.DeliveryPieces;
            this.DeliveryParcels = detail.DeliveryParcels;
            this.DeliveryPallets = detail.DeliveryPallets;
        }
    }
}

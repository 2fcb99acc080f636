/*
 * Builds a bindable view of one customer order header from a DataRow and derives display values
 * from it. The constructor copies each column once into observable properties. Read-only
 * properties then compute, on every read, the formatted quantities, the delivery percentage, a
 * state code, colors and icons from those properties. NotifyPropertyChangedFor attributes link
 * several derived properties to their sources, so bindings refresh when quantities, number or
 * serial change. Quantity text reads the decimal count from the application's company info on each
 * read, so that info must be available before bindings evaluate.
 */
using System;
using CommunityToolkit.Mvvm.ComponentModel;
using Obmeno.Fwk.Business;
using Obmeno.Fwk.Data;
using Obmeno.Fwk.Enumerates;
using Xamarin.Forms;

namespace Obmeno.DeliveryOrder.Models.Customer {
    public partial class CustomerOrderHeaderModel : ObservableObject {
        public CustomerOrderHeaderModel(System.Data.DataRow row) {
            this.DeliveryGuid = row.GetFieldValue<System.Guid>("guid_delivery");
            this.OrderGuid = row.GetFieldValue<System.Guid>("guid_ordine");
            this.Customer = row.GetFieldValue<string>("des_clifor");
            this.Place = row.GetFieldValue<string>("des_sede");
            this.Number = row.GetFieldValue<int>("num_doc");
            this.Serial = row.GetFieldValue<string>("sig_serie_doc");
            this.OrderDate = row.GetFieldValue<DateTime>("dat_documento");
            // Unlike the other columns, the delivery date goes through the value's text and is
            // parsed back with Convert.ToDateTime, so it depends on the current culture's date
            // format.
            this.DeliveryDate = System.Convert.ToDateTime(row["dat_evas"].ToString());
            this.OrderQuantity = row.GetFieldValue<decimal>("qta_merce_ord");
            this.OrderPieces = row.GetFieldValue<int>("qta_pezzi_ord");
            this.OrderParcels = row.GetFieldValue<int>("qta_colli_ord");
            this.OrderPallets = row.GetFieldValue<int>("qta_pallet_ord");
            this.DeliveryQuantity = row.GetFieldValue<decimal>("qta_merce_evas");
            this.DeliveryRound = row.GetFieldValue<string>("cod_giro").Coalesce("-");
            this.Carrier1 = row.GetFieldValue<string>("des_vettore").Coalesce("-");
            this.IsOrderClosed = row.GetFieldValue<bool>("flg_elaborato");
            this.IsOrderReadOnly = row.GetFieldValue<bool>("flg_doc_sololettura");
            this.IsOrderPrinted = row.GetFieldValue<bool>("flg_doc_stampato");
            this.CheckExistQuantityMode = row.GetFieldValue<DetailCheckExistQuantityModeType>("ind_ctr_esist_disp_evas");
        }

        [ObservableProperty]
        private System.Guid _deliveryGuid;
        [ObservableProperty]
        private System.Guid _orderGuid;
        [ObservableProperty]
        private string _customer;
        [ObservableProperty]
        private string _place;
        /// <summary>
        /// Number and Serial both raise FullDocumentNumber, because it is built from the two
        /// together.
        /// </summary>
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(FullDocumentNumber))]
        private int _number;
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(FullDocumentNumber))]
        private string _serial;
        [ObservableProperty]
        private System.DateTime _orderDate;
        [ObservableProperty]
        private System.DateTime _deliveryDate;
        // Quantità
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(OrderQuantityFormatted))]
        [NotifyPropertyChangedFor(nameof(DeliveryLevel))]
        [NotifyPropertyChangedFor(nameof(DeltaQuantity))]
        [NotifyPropertyChangedFor(nameof(DeltaQuantityFormatted))]
        [NotifyPropertyChangedFor(nameof(DeliveryColor))]
        private decimal _orderQuantity;
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(OrderQuantitiesFormatted))]
        private Int32 _orderPieces;
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(OrderQuantitiesFormatted))]
        private Int32 _orderParcels;
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(OrderQuantitiesFormatted))]
        private Int32 _orderPallets;
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(DeliveryQuantityFormatted))]
        [NotifyPropertyChangedFor(nameof(DeliveryLevel))]
        [NotifyPropertyChangedFor(nameof(DeltaQuantity))]
        [NotifyPropertyChangedFor(nameof(DeltaQuantityFormatted))]
        [NotifyPropertyChangedFor(nameof(DeliveryColor))]
        private decimal _deliveryQuantity;
        [ObservableProperty]
        private string _deliveryRound;
        [ObservableProperty]
        private string _carrier1;
        [ObservableProperty]
        private Boolean _isOrderClosed;
        [ObservableProperty]
        private Boolean _isOrderReadOnly;
        [ObservableProperty]
        private Boolean _isOrderPrinted;
        [ObservableProperty]
        private DetailCheckExistQuantityModeType _checkExistQuantityMode;

        public string OrderQuantityFormatted {
            get {
                var decimals = App.ObmenoApp.CompanyInfo.QuantityNumberOfDecimal;
                // The decimal count becomes a numeric format specifier: with 2 decimals, 1234.5
                // formats as "N2", which gives "1,234.50" under an English culture.
                return this.OrderQuantity.ToString(string.Format("N{0}", decimals));
            }
        }

        public string OrderQuantitiesFormatted {
            get {
                // Pieces, parcels and pallets are joined with "| ", for example 10, 2 and 1 give
                // "10| 2| 1".
                return string.Format("{0}| {1}| {2}", this.OrderPieces, this.OrderParcels, this.OrderPallets);
            }
        }

        public string DeliveryQuantityFormatted {
            get {
                var decimals = App.ObmenoApp.CompanyInfo.QuantityNumberOfDecimal;
                return this.DeliveryQuantity.ToString(string.Format("N{0}", decimals));
            }
        }

        public string FullDocumentNumber {
            get {
                // With no serial only the number is shown, for example "15"; with serial "A" the
                // result is "15/A".
                if (string.IsNullOrEmpty(Serial))
                    return string.Format("{0}", this.Number);

                return string.Format("{0}/{1}", this.Number, this.Serial);
            }
        }

        public decimal DeliveryLevel {
            get {
                // A zero order quantity returns 0 instead of dividing by zero.
                if (this.OrderQuantity == 0)
                    return 0;
                // The result is a percentage, for example 30 delivered of 40 ordered gives 75, and
                // over-delivery goes above 100.
                return 100 * (this.DeliveryQuantity / this.OrderQuantity);
            }
        }

        public decimal DeltaQuantity {
            get {
                // A positive delta means more was delivered than ordered, for example 45 - 40 = 5;
                // a negative delta means a shortfall.
                return this.DeliveryQuantity - this.OrderQuantity;
            }
        }

        public string DeltaQuantityFormatted {
            get {
                var decimals = App.ObmenoApp.CompanyInfo.QuantityNumberOfDecimal;
                return this.DeltaQuantity.ToString(string.Format("N{0}", decimals));
            }
        }

        public Color DeltaQuantityColor {
            get {
                // Green marks an exact delivery, goldenrod an excess and red a shortfall.
                if (this.DeltaQuantity == 0)
                    return Color.Green;
                else if (this.DeltaQuantity > 0)
                    return Color.Goldenrod;
                else
                    return Color.Red;
            }
        }

        public string DeliveryState {
            get {
                // I INSERIMENTO
                // P EVASO PARZIALE
                // E EVASO ESATTO
                // S EVASO MAGGIORE
                if (this.DeliveryQuantity == 0)
                    return "I";

                if (this.DeliveryQuantity < this.OrderQuantity)
                    return "P";

                if (this.DeliveryQuantity == this.OrderQuantity)
                    return "E";

                return "S";
            }
        }

        public Color DeliveryColor {
            get {
                // Partial and exact deliveries share DarkGreen; only delivering more than ordered
                // switches to DarkGoldenrod.
                if (this.DeliveryQuantity <= this.OrderQuantity)
                    return Color.DarkGreen;

                if (this.DeliveryQuantity > this.OrderQuantity)
                    return Color.DarkGoldenrod;

                return Color.Transparent;
            }
        }

        public ImageSource OrderClosedImage {
            get {
                // Returning null leaves the bound image empty when the order is not closed.
                if (this.IsOrderClosed)
                    return ImageSource.FromFile("padlock.png");
                return null;
            }
        }

        public ImageSource IsOrderPrintedImage {
            get {
                // As with the padlock, a null source hides the printer icon for orders that have
                // not been printed.
                if (this.IsOrderPrinted)
                    return ImageSource.FromFile("printer.png");
                return null;
            }
        }

        public ImageSource QuantityCheckModeImage {
            get {
                // Each check mode maps to a colored check icon: red for Blocking, green for None,
                // yellow for NotBlocking; any other enum value yields no image.
                switch (CheckExistQuantityMode) {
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
    }
}

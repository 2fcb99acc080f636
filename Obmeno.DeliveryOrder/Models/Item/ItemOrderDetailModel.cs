using CommunityToolkit.Mvvm.ComponentModel;
using Obmeno.Fwk.Business;
using Obmeno.Fwk.Data;
using Obmeno.Fwk.Enumerates;
using Xamarin.Forms;

namespace Obmeno.DeliveryOrder.Models.Item
{
    /// <summary>
    /// One order row of an item in the by-item flow: the order it belongs to (customer, place,
    /// document, carrier, state) on top of the order row's quantities. Order values are computed as
    /// CustomerOrderHeaderModel computes them.
    /// </summary>
    public partial class ItemOrderDetailModel : OrderRowModel
    {
        public ItemOrderDetailModel()
        {
        }

        public ItemOrderDetailModel(System.Data.DataRow row)
            : base(row)
        {
            this.Customer = row.GetFieldValue<string>("des_clifor");
            this.Place = row.GetFieldValue<string>("des_sede");
            this.Number = row.GetFieldValue<int>("num_doc");
            this.Serial = row.GetFieldValue<string>("sig_serie_doc");
            // An empty carrier shows as "-" so the label is never blank.
            this.Carrier1 = row.GetFieldValue<string>("des_vettore").Coalesce("-");
            this.IsOrderClosed = row.GetFieldValue<bool>("flg_elaborato");
            this.IsOrderPrinted = row.GetFieldValue<bool>("flg_doc_stampato");
            this.CheckExistQuantityMode = row.GetFieldValue<DetailCheckExistQuantityModeType>("ind_ctr_esist_disp_evas");
        }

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
    }
}

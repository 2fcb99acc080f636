using CommunityToolkit.Mvvm.ComponentModel;
using Obmeno.Fwk.Data;

namespace Obmeno.DeliveryOrder.Models.Customer
{
    /// <summary>
    /// One row of a customer order: the item ordered, its shelf and product classification, on top
    /// of the order row's quantities.
    /// </summary>
    public partial class CustomerOrderDetailModel : OrderRowModel
    {
        public CustomerOrderDetailModel()
        {
        }

        public CustomerOrderDetailModel(System.Data.DataRow row)
            : base(row)
        {
            this.RowNumber = row.GetFieldValue<int>("num_riga");
            this.WarehouseItemCode = row.GetFieldValue<string>("cod_art");
            this.WarehouseItemDescription = row.GetFieldValue<string>("des_art");
            this.ShelfOrderNumber = row.GetFieldValue<int>("num_ordine_scaffale");
            this.ShelfBarcode = row.GetFieldValue<string>("id_barcode_scaffale");
            this.ProductGroupCode = row.GetFieldValue<string>("cod_gruppo_merc");
            this.ProductSubGroupCode = row.GetFieldValue<string>("cod_sottogruppo_merc");
            this.ProductLineCode = row.GetFieldValue<string>("cod_linea_prod");
            this.ProductStatisticsGroupCode = row.GetFieldValue<string>("cod_gruppo_stat");
        }

        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(WarehouseItemDescriptionWithNumber))]
        private int _rowNumber;
        [ObservableProperty]
        private string _warehouseItemCode;
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(WarehouseItemDescriptionWithNumber))]
        private string _warehouseItemDescription;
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
    }
}

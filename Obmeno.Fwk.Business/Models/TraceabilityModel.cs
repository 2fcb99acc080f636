using Obmeno.Fwk.Data;
using Obmeno.Fwk.Enumerates;

namespace Obmeno.Fwk.Business.Models
{
    /// <summary>
    /// Represents a warehouse traceability.
    /// </summary>
    public class TraceabilityModel : BusinessBaseModel
    {
        /// <summary>
        /// Initializes a new instance of the TraceabilityModel class.
        /// </summary>
        public TraceabilityModel() : base()
        {
            // Only IsEmpty is set. Strings stay null, numbers stay 0, RoundId and BatchId stay
            // null, and AveragePieces is 0, not 1.
            IsEmpty = true;
        }

        /// <summary>
        /// Initializes a new instance of the TraceabilityModel class.
        /// </summary>
        /// <param name="row">The data row.</param>
        public TraceabilityModel(System.Data.DataRow row)
        {
            // Read values.
            WarehouseCode = row.GetFieldValue<string>("warehouseCode");
            // The column names here are camelCase aliases, not the snake_case table names used by
            // the other models, so the query feeding this row must supply them.
            Barcode = row.GetFieldValue<string>("barcode");
            WarehouseItemCode = row.GetFieldValue<string>("warehouseItemCode");
            WarehouseItemDescription = row.GetFieldValue<string>("warehouseItemDescription");
            UmCode = row.GetFieldValue<string>("unitMeasureCode");
            // Quantity and Net are decimal. Pieces, parcels and pallets are whole counts.
            Quantity = row.GetFieldValue<decimal>("goodsQuantity");
            Net = row.GetFieldValue<decimal>("netQuantity");
            Pieces = row.GetFieldValue<int>("numberOfPieces");
            Parcels = row.GetFieldValue<int>("numberOfParcels");
            Pallets = row.GetFieldValue<int>("numberOfPallets");
            // RoundId and BatchId are int?, so a lot without a round or batch can be held as null.
            RoundId = row.GetFieldValue<int?>("roundId");
            BatchId = row.GetFieldValue<int?>("batchId");

            // Read detail values.
            AverageWeightMode = row.GetFieldValue<AverageWeightModeType>("averageWeightMode");
            // The stockBarcode columns hold what is in stock for the barcode. They are kept apart
            // from the quantities above.
            StockQuantity = row.GetFieldValue<decimal>("stockBarcodeGoodsQuantity");
            StockNet = row.GetFieldValue<decimal>("stockBarcodeNetQuantity");
            StockPieces = row.GetFieldValue<int>("stockBarcodePieces");
            StockParcels = row.GetFieldValue<int>("stockBarcodeParcels");
            StockPallets = row.GetFieldValue<int>("stockBarcodePallets");
            RoundId = row.GetFieldValue<int?>("roundId");
            BatchId = row.GetFieldValue<int?>("batchId");
            Price = row.GetFieldValue<decimal>("itemPrice");
            // AveragePieces is not read from the row. It always starts at 1 here and only a caller
            // can change it.
            AveragePieces = 1;

            IsEmpty = false;
        }

        /// <summary>
        /// Gets or sets the warehouse code.
        /// </summary>
        public string WarehouseCode { get; set; }

        /// <summary>
        /// Gets or sets the barcode.
        /// </summary>
        public string Barcode { get; set; }

        /// <summary>
        /// Gets or sets the warehouse item code.
        /// </summary>
        public string WarehouseItemCode { get; set; }

        /// <summary>
        /// Gets or sets the warehouse item description.
        /// </summary>
        public string WarehouseItemDescription { get; set; }

        /// <summary>
        /// Gets or sets the unit measure code.
        /// </summary>
        public string UmCode { get; set; }

        /// <summary>
        /// Gets or sets the goods quantity.
        /// </summary>
        public decimal Quantity { get; set; }

        /// <summary>
        /// Gets or sets the net quantity.
        /// </summary>
        public decimal Net { get; set; }

        /// <summary>
        /// Gets or sets the number of pieces.
        /// </summary>
        public int Pieces { get; set; }

        /// <summary>
        /// Gets or sets the number of parcels.
        /// </summary>
        public int Parcels { get; set; }

        /// <summary>
        /// Gets or sets the number of pallets.
        /// </summary>
        public int Pallets { get; set; }

        /// <summary>
        /// Gets or sets the stock barcode goods quantity.
        /// </summary>
        public decimal StockQuantity { get; set; }

        /// <summary>
        /// Gets or sets the stock barcode net weight.
        /// </summary>
        public decimal StockNet { get; set; }

        /// <summary>
        /// Gets or sets the stock barcode number of pieces.
        /// </summary>
        public int StockPieces { get; set; }

        /// <summary>
        /// Gets or sets the stock barcode number of parcels.
        /// </summary>
        public int StockParcels { get; set; }

        /// <summary>
        /// Gets or sets the stock barcode number of pallets.
        /// </summary>
        public int StockPallets { get; set; }

        /// <summary>
        /// Gets or sets the round id.
        /// </summary>
        public int? RoundId { get; set; }

        /// <summary>
        /// Gets or sets the batch id.
        /// </summary>
        public int? BatchId { get; set; }

        /// <summary>
        /// Gets or sets the price of the traceability.
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// Gets or sets the average weight mode active for this unit measure.
        /// </summary>
        public AverageWeightModeType AverageWeightMode { get; set; }

        /// <summary>
        /// Gets or sets the average pieces.
        /// </summary>
        public int AveragePieces { get; set; }

    }
}

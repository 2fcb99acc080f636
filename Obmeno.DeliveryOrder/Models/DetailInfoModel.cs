/*
 * Builds a stock detail from a data row. The row constructor reads identifiers, stock and average
 * values, rounds the decimal quantities to the company's quantity precision, and picks which
 * availability column to read from the calculation field name. The same field name later sets how
 * many decimals the formatted strings show. Net-weight and unrecognised fields keep the company
 * precision, while piece and parcel counts print as whole numbers.
 */
using System.Data;
using Obmeno.Fwk.Data;
using Obmeno.Fwk.Business;
using Obmeno.Fwk.Enumerates;

namespace Obmeno.DeliveryOrder.Models
{
    public class DetailInfoModel
    {
        public DetailInfoModel()
        {
        }

        public DetailInfoModel(DataRow row)
        {
            // Read once so every rounded quantity in this row uses the same precision.
            var qntNumberOfDecimal = App.ObmenoApp.CompanyInfo.QuantityNumberOfDecimal;

            Barcode = row.GetFieldValue<string>("id_mov_barcode");
            WarehouseItemCode = row.GetFieldValue<string>("cod_art");
            WarehouseItemDescription = row.GetFieldValue<string>("des_art_riga");
            // Stock, average net and available quantity go through ToWarehouseQuantity. Average
            // pieces and parcels are ints and are stored unrounded.
            StockQuantity = row.GetFieldValue<decimal>("qta_esistenza").ToWarehouseQuantity(qntNumberOfDecimal);
            UmCode = row.GetFieldValue<string>("cod_um_doc");
            // CalculateFieldName must be assigned before the GetAvailableQuantity call below,
            // because GetAvailableQuantity switches on it.
            CalculateFieldName = row.GetFieldValue<string>("des_nome_campo_calc_codumdoc");
            AverageWeightMode = row.GetFieldValue<AverageWeightModeType>("ind_tipo_pesomedio");
            AverageNet = row.GetFieldValue<decimal>("qta_netto_media").ToWarehouseQuantity(qntNumberOfDecimal);
            AveragePieces = row.GetFieldValue<int>("qta_pezzi_media");
            AverageParcels = row.GetFieldValue<int>("qta_colli_media");
            AvailableQuantity = GetAvailableQuantity(row).ToWarehouseQuantity(qntNumberOfDecimal);
        }

        public string Barcode { get; set; }

        public string WarehouseItemCode { get; set; }

        public string WarehouseItemDescription { get; set; }

        public decimal StockQuantity { get; set; }

        /// <summary>
        /// For example, with CalculateFieldName "qta_pezzi" a stock of 12.40 is shown as "12",
        /// because the format becomes N0. Separators follow the current culture.
        /// </summary>
        public string StockQuantityFormatted
        {
            get
            {
                var numberOfDecimal = GetQuantityNumberOfDecimal();
                return StockQuantity.ToString($"N{numberOfDecimal}");
            }
        }

        public decimal AvailableQuantity { get; set; }

        public string AvailableQuantityFormatted
        {
            get
            {
                var numberOfDecimal = GetQuantityNumberOfDecimal();
                return AvailableQuantity.ToString($"N{numberOfDecimal}");
            }
        }

        public string UmCode { get; set; }

        public string CalculateFieldName { get; set; }

        public AverageWeightModeType AverageWeightMode { get; set; }

        public decimal AverageNet { get; set; }

        public int AveragePieces { get; set; }

        public int AverageParcels { get; set; }

        /// <summary>
        /// Pieces and parcels are counts, so they get zero decimals. "qta_netto", any other name
        /// and null all fall back to the company precision.
        /// </summary>
        private int GetQuantityNumberOfDecimal()
        {
            switch (CalculateFieldName)
            {
                case "qta_netto":
                    return App.ObmenoApp.CompanyInfo.QuantityNumberOfDecimal;
                case "qta_pezzi":
                    return 0;
                case "qta_colli":
                    return 0;
                default:
                    return App.ObmenoApp.CompanyInfo.QuantityNumberOfDecimal;
            }
        }

        /// <summary>
        /// Maps the calculation field to its matching availability column. Piece and parcel columns
        /// are read as int and widen to decimal, and a null or unrecognised name reads the generic
        /// goods column.
        /// </summary>
        private decimal GetAvailableQuantity(DataRow row)
        {
            switch (CalculateFieldName)
            {
                case "qta_netto":
                    return row.GetFieldValue<decimal>("qta_netto_disponibile");
                case "qta_pezzi":
                    return row.GetFieldValue<int>("qta_pezzi_disponibile");
                case "qta_colli":
                    return row.GetFieldValue<int>("qta_colli_disponibile");
                default:
                    return row.GetFieldValue<decimal>("qta_merce_disponibile");
            }
        }
    }
}

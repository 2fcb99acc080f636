/*
 * Wraps one delivered row read from a data row. It pairs the ordered item with the item actually
 * delivered, together with the delivered quantity, net, pieces, parcels, unit and traceability
 * identifiers. Formatted properties turn these values into display strings using the company's
 * quantity precision and short-date pattern. OrderQuantity is not filled by the constructor and
 * stays zero unless it is set afterwards.
 */
using System;
using System.Text;
using System.Data;
using Obmeno.Fwk.Data;

namespace Obmeno.DeliveryOrder.Models
{
    public class OrderDeliverdRowModel
    {
        public OrderDeliverdRowModel(DataRow row)
        {
            // Converted through its string form, so any numeric column type works. A DBNull value
            // becomes an empty string, on which Convert.ToInt32 throws a FormatException.
            RowNumber = Convert.ToInt32(row["num_row"].ToString());
            DeliveryGuid = row.GetFieldValue<Guid>("guid_delivery");
            OrderGuid = row.GetFieldValue<Guid>("guid_ordine");
            OrderRowGuid = row.GetFieldValue<Guid>("guid_ordine_riga");
            DeliveryRowGuid = row.GetFieldValue<Guid>("guid_delivery_row");
            OrderWarehouseItemCode = row.GetFieldValue<string>("cod_art_ord");
            OrderWarehouseItemDescription = row.GetFieldValue<string>("des_articolo_ord");
            DeliveryWarehouseItemCode = row.GetFieldValue<string>("cod_art_evas");
            DeliveryWarehouseItemDescription = row.GetFieldValue<string>("des_articolo_evas");
            DeliveryQuantity = row.GetFieldValue<decimal>("qta_merce_evas");
            DeliveryPieces = row.GetFieldValue<int>("qta_pezzi_evas");
            DeliveryParcels = row.GetFieldValue<int>("qta_colli_evas");
            DeliveryNet = row.GetFieldValue<decimal>("qta_netto_evas");
            UmCode = row.GetFieldValue<string>("cod_um_doc");
            // Read as nullable, so rows without these values keep null, and TraceabilityString
            // then omits the matching tag.
            RoundId = row.GetFieldValue<int?>("id_partita");
            BatchId = row.GetFieldValue<int?>("id_lotto");
            ExpiredDate = row.GetFieldValue<DateTime?>("dat_scadenza");
        }

        public int RowNumber { get; set; }

        public Guid DeliveryGuid { get; set; }

        public Guid OrderGuid { get; set; }

        public Guid OrderRowGuid { get; set; }

        public Guid DeliveryRowGuid { get; set; }

        public int? RoundId { get; set; }

        public int? BatchId { get; set; }

        public DateTime? ExpiredDate { get; set; }

        public string OrderWarehouseItemCode { get; set; }

        public string OrderWarehouseItemDescription { get; set; }

        public string DeliveryWarehouseItemCode { get; set; }

        public string DeliveryWarehouseItemDescription { get; set; }

        public string DeliveryWarehouseItemDescriptionWithRowNumber
        {
            // Zero-pads the row number to three digits. For example, row 7 with description "Mele"
            // gives "007 | Mele", while numbers above 999 print in full.
            get { return $"{RowNumber:000} | {DeliveryWarehouseItemDescription}"; }
        }

        public string UmCode { get; set; }

        /// <summary>
        /// Plain concatenation, so a null UmCode yields "Q.tà ()".
        /// </summary>
        public string UmCodeLabel => "Q.tà (" + UmCode + ")";

        public decimal OrderQuantity { get; set; }

        public decimal DeliveryQuantity { get; set; }

        public decimal DeliveryNet { get; set; }

        public int DeliveryPieces { get; set; }

        public int DeliveryParcels { get; set; }

        /// <summary>
        /// For example, with a company precision of 3 a net of 12.5 prints as "12.500". Unlike
        /// DetailInfoModel, these formats never drop to zero decimals for piece units.
        /// </summary>
        public string DeliveryNetFormatted
        {
            get
            {
                var numberOfDecimal = App.ObmenoApp.CompanyInfo.QuantityNumberOfDecimal;
                return DeliveryNet.ToString($"N{ numberOfDecimal }");
            }
        }

        public string OrderQuantityFormatted
        {
            get
            {
                var numberOfDecimal = App.ObmenoApp.CompanyInfo.QuantityNumberOfDecimal;
                return OrderQuantity.ToString($"N{ numberOfDecimal }");
            }
        }

        public string DeliveryQuantityFormatted
        {
            get
            {
                var numberOfDecimal = App.ObmenoApp.CompanyInfo.QuantityNumberOfDecimal;
                return DeliveryQuantity.ToString($"N{ numberOfDecimal }");
            }
        }

        public string TraceabilityString
        {
            get
            {
                // The batch tag comes before the round tag. For example, BatchId 15 and RoundId 4
                // give "L15P4".
                var traceability = new StringBuilder();
                if (BatchId != null)
                    traceability.Append(string.Format("L{0}", BatchId.Value));
                if (RoundId != null)
                    traceability.Append(string.Format("P{0}", RoundId.Value));

                // Always appended, even with no batch or round. With no expiry date the
                // null-conditional yields null, and the string simply ends in " | SCAD. ".
                traceability.Append(" | SCAD. " + ExpiredDate?.ToString(App.ObmenoApp.CompanyInfo.Culture.DateTimeFormat.ShortDatePattern));

                return traceability.ToString();
            }
        }
    }
}

// Stand-in for the company's SOAP web services: the operations themselves, those of the
// order-delivery service (ObmenoOrdersDeliveryService) and of the company operations
// (ObmenoCompanyService) that the app's company client calls. Each public method is one operation,
// with the proxy's parameter names; it works on the in-memory DataSet loaded from CompanyData.xml
// (find, add, delete, sum). Days are stored relative to today: a delivery day's num_giorni 0 is
// today, 1 tomorrow; the same holds for num_giorni_documento and num_giorni_scadenza.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Serialization;

namespace CompanyServer
{
    public sealed class CompanyOperations
    {
        private readonly DataSet _data;

        public CompanyOperations(DataSet data)
        {
            _data = data;
        }

        internal static DataSet LoadData(string dataFile)
        {
            var data = new DataSet();
            data.ReadXml(dataFile, XmlReadMode.ReadSchema);
            return data;
        }

        #region Company operations

        /// <summary>
        /// The user's row when company, user and password match, otherwise no row.
        /// </summary>
        public DataSet GetLogin(string companyCode, string userCode, string password)
        {
            var table = NewTable("utenti", "cod_user", "des_user", "cod_reparto", "cod_department");
            foreach (DataRow user in Rows("utenti").Where(u => u.Field<string>("cod_azienda") == companyCode
                && string.Equals(u.Field<string>("cod_user"), userCode, StringComparison.OrdinalIgnoreCase)
                && u.Field<string>("des_password") == password))
            {
                Fill(table, user);
            }
            return ToDataSet(table);
        }

        public DataSet GetCompanyInfo(string companyCode, string userCode, int workstationId)
        {
            var table = NewTable("azienda", "cod_azienda", "des_azienda", "culture", "ind_sector",
                "num_decimali_qta_mg", "num_decimali_prezzi", "num_decimali_importi");
            foreach (DataRow company in Rows("azienda").Where(c => c.Field<string>("cod_azienda") == companyCode))
            {
                Fill(table, company);
            }
            return ToDataSet(table);
        }

        public DataSet GetUmList(string companyCode, string userCode)
        {
            return Copy("um", Rows("um"), "cod_um", "ind_tipo_um", "des_nome_campo_calc");
        }

        public DataSet GetSystemIndicators(string companyCode, string userCode, string indicatorCode)
        {
            return Copy("indicatori", Rows("indicatori")
                    .Where(i => i.Field<string>("cod_indicatore") == indicatorCode)
                    .OrderBy(i => i.Field<int>("num_ordine")),
                "cod_indicatore", "cod_valore", "des_indicatore", "flg_default", "num_ordine");
        }

        public DataSet GetProductGroupList(string companyCode, string userCode)
        {
            return Copy("gruppi_merc", Rows("gruppi_merc"), "cod_gruppo_merc", "des_gruppo_merc");
        }

        /// <summary>
        /// The sub-groups of the group, with those of group "-1" (all groups), such as "-1" itself.
        /// </summary>
        public DataSet GetProductSubGroupList(string companyCode, string userCode, string productGroupCode)
        {
            return Copy("sottogruppi_merc", Rows("sottogruppi_merc").Where(s => s.Field<string>("cod_gruppo_merc") == productGroupCode
                    || s.Field<string>("cod_gruppo_merc") == "-1"),
                "cod_gruppo_merc", "cod_sottogruppo_merc", "des_sottogruppo_merc");
        }

        public DataSet GetProductLineList(string companyCode, string userCode)
        {
            return Copy("linee_prod", Rows("linee_prod"), "cod_linea_prod", "des_linea_prod");
        }

        public DataSet GetProductStatisticGroupList(string companyCode, string userCode)
        {
            return Copy("gruppi_stat", Rows("gruppi_stat"), "cod_gruppo_stat", "des_gruppo_stat");
        }

        /// <summary>
        /// Loads the goods of a barcode onto a shelf: the shelf must exist, the barcode must be a
        /// known OBMENO barcode with goods available and not already on that shelf.
        /// </summary>
        public bool TryShelfLoad(string companyCode, string userCode, int workstationId, string shelfBarcode, string traceabilityBarcode, out string[] exceptionList)
        {
            var reasons = new List<string>();
            DataRow shelf = Rows("scaffali").FirstOrDefault(s => s.Field<string>("id_barcode_scaffale") == shelfBarcode);
            if (shelf == null)
            {
                reasons.Add("Scaffale non trovato: " + shelfBarcode);
            }

            DataRow barcode = null;
            if (!IsObmenoBarcode(traceabilityBarcode))
            {
                reasons.Add("Codice a barre non valido per il sistema OBMENO: " + traceabilityBarcode);
            }
            else if ((barcode = Barcode(traceabilityBarcode)) == null)
            {
                reasons.Add("Codice a barre non trovato: " + traceabilityBarcode);
            }
            else if (Available(barcode).Quantity <= 0)
            {
                reasons.Add("Nessuna quantità disponibile per il codice a barre " + traceabilityBarcode);
            }

            if (shelf != null && barcode != null && Rows("scaffali_carichi").Any(l =>
                l.Field<string>("id_barcode_scaffale") == shelfBarcode && l.Field<string>("id_mov_barcode") == traceabilityBarcode))
            {
                reasons.Add("Il codice a barre è già caricato sullo scaffale " + shelfBarcode);
            }

            exceptionList = reasons.ToArray();
            if (reasons.Count > 0)
            {
                return false;
            }

            DataRow load = _data.Tables["scaffali_carichi"].NewRow();
            load["id_barcode_scaffale"] = shelfBarcode;
            load["id_mov_barcode"] = traceabilityBarcode;
            load["num_carico"] = Rows("scaffali_carichi").Select(l => l.Field<int>("num_carico")).DefaultIfEmpty(0).Max() + 1;
            _data.Tables["scaffali_carichi"].Rows.Add(load);
            return true;
        }

        #endregion

        #region Order-delivery operations

        public DataTable GetWarehouses(string companyCode, string userCode)
        {
            var table = NewTable("magazzini", "cod_dep", "des_dep");
            foreach (DataRow warehouse in Rows("magazzini"))
            {
                Fill(table, warehouse);
            }
            return table;
        }

        /// <summary>
        /// The delivery day of the warehouse on that date, Guid.Empty when there is none.
        /// </summary>
        public Guid GetDeliveryId(string companyCode, string userCode, DateTime deliveryDate, string warehouseCode)
        {
            int days = (deliveryDate.Date - DateTime.Today).Days;
            DataRow delivery = Rows("consegne").FirstOrDefault(d =>
                d.Field<string>("cod_dep") == warehouseCode && d.Field<int>("num_giorni") == days);
            return delivery == null ? Guid.Empty : delivery.Field<Guid>("guid_delivery");
        }

        /// <summary>
        /// The goods quantity delivered for the given delivery day, order and order row (an empty
        /// id does not restrict).
        /// </summary>
        public decimal GetDeliveryQuantity(string companyCode, string userCode, Guid deliveryGuid, Guid orderGuid, Guid orderRowGuid)
        {
            return DeliveredRows(deliveryGuid, orderGuid, orderRowGuid).Sum(d => d.Field<decimal>("qta_merce_evas"));
        }

        public DataSet GetDeliveryOrderByCustomer(string companyCode, string userCode, Guid deliveryGuid)
        {
            return OrderHeaders(Rows("ordini").Where(o => o.Field<Guid>("guid_delivery") == deliveryGuid)
                .OrderBy(o => o.Field<int>("num_doc")));
        }

        public DataSet GetDeliveryOrderByCustomerById(string companyCode, string userCode, Guid deliveryGuid, Guid orderGuid)
        {
            return OrderHeaders(Rows("ordini").Where(o => o.Field<Guid>("guid_delivery") == deliveryGuid
                && o.Field<Guid>("guid_ordine") == orderGuid));
        }

        public DataSet GetDeliveryOrderByCustomerItems(string companyCode, string userCode, int workstationId, Guid deliveryGuid, Guid orderGuid)
        {
            return CustomerOrderRows(OrderRows(deliveryGuid, orderGuid, Guid.Empty).OrderBy(r => r.Field<int>("num_riga")));
        }

        /// <summary>
        /// The order's rows in the order of their shelves (rows on no shelf last).
        /// </summary>
        public DataSet GetDeliveryOrderByCustomerItemsByRack(string companyCode, string userCode, int workstationId, Guid deliveryGuid, Guid orderGuid)
        {
            return CustomerOrderRows(OrderRows(deliveryGuid, orderGuid, Guid.Empty)
                .OrderBy(r => Shelf(r.Field<string>("cod_art"))?.Field<int>("num_ordine_scaffale") ?? int.MaxValue)
                .ThenBy(r => r.Field<int>("num_riga")));
        }

        public DataSet GetOrderDetailByCustomer(string companyCode, string userCode, Guid deliveryGuid, Guid orderGuid, Guid orderRowGuid)
        {
            return CustomerOrderRows(OrderRows(deliveryGuid, orderGuid, orderRowGuid));
        }

        public DataSet GetDeliveryOrdersByItem(string companyCode, string userCode, Guid deliveryGuid)
        {
            return ItemHeaders(deliveryGuid, OrderRows(deliveryGuid, Guid.Empty, Guid.Empty)
                .Select(r => r.Field<string>("cod_art")).Distinct().OrderBy(c => c, StringComparer.Ordinal));
        }

        public DataSet GetDeliveryOrderByItem(string companyCode, string userCode, Guid deliveryGuid, string warehouseItemCode)
        {
            return ItemHeaders(deliveryGuid, OrderRows(deliveryGuid, Guid.Empty, Guid.Empty)
                .Select(r => r.Field<string>("cod_art")).Where(c => c == warehouseItemCode).Distinct());
        }

        public DataSet GetDeliveryOrderByItemItems(string companyCode, string userCode, Guid deliveryGuid, string warehouseItemCode)
        {
            return ItemOrderRows(OrderRows(deliveryGuid, Guid.Empty, Guid.Empty)
                .Where(r => r.Field<string>("cod_art") == warehouseItemCode)
                .OrderBy(r => Order(r).Field<int>("num_doc")));
        }

        public DataSet GetOrderDetailByItem(string companyCode, string userCode, Guid deliveryGuid, Guid orderGuid, Guid orderRowGuid)
        {
            return ItemOrderRows(OrderRows(deliveryGuid, orderGuid, orderRowGuid));
        }

        public DataSet GetDeliveredRows(string companyCode, string userCode, int workstationId, Guid deliveryGuid, Guid orderGuid, Guid orderRowGuid)
        {
            var table = NewTable("righe_evase", "num_row", "guid_delivery", "guid_ordine", "guid_ordine_riga", "guid_delivery_row",
                "cod_art_ord", "des_articolo_ord", "cod_art_evas", "des_articolo_evas", "id_mov_barcode", "cod_um_doc",
                "qta_merce_evas", "qta_netto_evas", "qta_pezzi_evas", "qta_colli_evas", "qta_pallet_evas", "sscc",
                "id_partita", "id_lotto", "dat_scadenza");
            foreach (DataRow delivered in DeliveredRows(deliveryGuid, orderGuid, orderRowGuid).OrderBy(d => d.Field<int>("num_row")))
            {
                DataRow orderRow = OrderRow(delivered.Field<Guid>("guid_ordine_riga"));
                DataRow order = Order(orderRow);
                DataRow barcode = Barcode(delivered.Field<string>("id_mov_barcode"));
                var values = new Dictionary<string, object>
                {
                    ["guid_delivery"] = order["guid_delivery"],
                    ["guid_ordine"] = order["guid_ordine"],
                    ["cod_art_ord"] = orderRow["cod_art"],
                    ["des_articolo_ord"] = Item(orderRow.Field<string>("cod_art"))?["des_art"],
                    ["des_articolo_evas"] = Item(delivered.Field<string>("cod_art_evas"))?["des_art"],
                };
                AddTraceability(values, barcode);
                Fill(table, values, delivered);
            }
            return ToDataSet(table);
        }

        /// <summary>
        /// Records a delivered row on the order row whose item is the barcode's (the first one not
        /// yet fully delivered), with the barcode's quantities; or false with the reason.
        /// </summary>
        public bool TryDeliveryBarcode(string companyCode, string userCode, int workstationId, Guid deliveryGuid, Guid orderGuid, string barcodeString, out Guid orderRowGuid, out string[] exceptionList)
        {
            orderRowGuid = Guid.Empty;
            DataRow barcode = Barcode(barcodeString);
            DataRow order = Rows("ordini").FirstOrDefault(o => o.Field<Guid>("guid_delivery") == deliveryGuid && o.Field<Guid>("guid_ordine") == orderGuid);
            string error = barcode == null ? "Codice a barre non trovato: " + barcodeString
                : order == null ? "Ordine non trovato nella consegna."
                : OrderClosedError(order);
            if (error == null)
            {
                string itemCode = barcode.Field<string>("cod_art");
                List<DataRow> rows = OrderRows(deliveryGuid, orderGuid, Guid.Empty)
                    .Where(r => r.Field<string>("cod_art") == itemCode)
                    .OrderBy(r => r.Field<int>("num_riga")).ToList();
                DataRow orderRow = rows.FirstOrDefault(r => DeliveredQuantity(r) < r.Field<decimal>("qta_merce_ord")) ?? rows.FirstOrDefault();
                if (orderRow == null)
                {
                    error = "L'articolo " + itemCode + " del codice a barre non è presente nell'ordine.";
                }
                else
                {
                    AddDeliveredRow(orderRow, barcode);
                    orderRowGuid = orderRow.Field<Guid>("guid_ordine_riga");
                }
            }

            exceptionList = error == null ? new string[0] : new[] { error };
            return error == null;
        }

        /// <summary>
        /// Records a delivered row with the barcode's quantities on the given order row.
        /// </summary>
        [return: XmlArray("exceptionList")]
        public string[] AddDeliveryOrderRowByBarcode(string companyCode, string userCode, int workstationId, Guid deliveryGuid, Guid orderGuid, Guid orderRowGuid, string barcodeString)
        {
            DataRow orderRow = OrderRows(deliveryGuid, orderGuid, orderRowGuid).FirstOrDefault();
            DataRow barcode = Barcode(barcodeString);
            string error = orderRow == null ? "Riga d'ordine non trovata."
                : barcode == null ? "Codice a barre non trovato: " + barcodeString
                : barcode.Field<string>("cod_art") != orderRow.Field<string>("cod_art") ? "L'articolo del codice a barre non è quello della riga d'ordine."
                : OrderClosedError(Order(orderRow));
            if (error != null)
            {
                return new[] { error };
            }

            AddDeliveredRow(orderRow, barcode);
            return new string[0];
        }

        /// <summary>
        /// Records the given quantities on the order row: a new delivered row, or the delivered
        /// row deliveryRowGuid when it exists. goodsQuantity in unitMeasureCode is converted to
        /// the order row's unit.
        /// </summary>
        [return: XmlArray("exceptionList")]
        public string[] AddDeliveryOrderRowByQuantity(string companyCode, string userCode, int workstationId, Guid deliveryGuid, Guid orderGuid, Guid orderRowGuid, Guid deliveryRowGuid, string barcode, decimal goodsQuantity, string unitMeasureCode, decimal net, int pieces, int parcels, int pallets, string sscc)
        {
            DataRow orderRow = OrderRows(deliveryGuid, orderGuid, orderRowGuid).FirstOrDefault();
            DataRow barcodeRow = string.IsNullOrEmpty(barcode) ? null : Barcode(barcode);
            string itemCode = barcodeRow?.Field<string>("cod_art") ?? orderRow?.Field<string>("cod_art");
            string error = orderRow == null ? "Riga d'ordine non trovata."
                : !string.IsNullOrEmpty(barcode) && barcodeRow == null ? "Codice a barre non trovato: " + barcode
                : OrderClosedError(Order(orderRow));
            decimal quantity = 0;
            if (error == null)
            {
                try
                {
                    quantity = ConvertQuantity(orderRow.Field<string>("cod_art"), string.IsNullOrEmpty(unitMeasureCode) ? orderRow.Field<string>("cod_um_doc") : unitMeasureCode,
                        goodsQuantity, orderRow.Field<string>("cod_um_doc"));
                }
                catch (InvalidOperationException ex)
                {
                    error = ex.Message;
                }
            }
            if (error != null)
            {
                return new[] { error };
            }

            DataRow delivered = Rows("righe_evase").FirstOrDefault(d => deliveryRowGuid != Guid.Empty && d.Field<Guid>("guid_delivery_row") == deliveryRowGuid);
            if (delivered == null)
            {
                delivered = NewDeliveredRow(orderRow, deliveryRowGuid == Guid.Empty ? Guid.NewGuid() : deliveryRowGuid);
            }
            delivered["cod_art_evas"] = itemCode;
            delivered["id_mov_barcode"] = (object)barcodeRow?["id_mov_barcode"] ?? DBNull.Value;
            delivered["qta_merce_evas"] = quantity;
            delivered["qta_netto_evas"] = net;
            delivered["qta_pezzi_evas"] = pieces;
            delivered["qta_colli_evas"] = parcels;
            delivered["qta_pallet_evas"] = pallets;
            delivered["sscc"] = string.IsNullOrEmpty(sscc) ? (object)DBNull.Value : sscc;
            if (delivered.RowState == DataRowState.Detached)
            {
                _data.Tables["righe_evase"].Rows.Add(delivered);
            }
            return new string[0];
        }

        /// <summary>
        /// Removes the delivered row; the answer is the number of rows removed.
        /// </summary>
        public int DeleteDeliveredRow(string companyCode, string userCode, Guid deliveryGuid, Guid orderGuid, Guid orderRowGuid, Guid rowGuid)
        {
            List<DataRow> rows = DeliveredRows(deliveryGuid, orderGuid, orderRowGuid)
                .Where(d => d.Field<Guid>("guid_delivery_row") == rowGuid).ToList();
            foreach (DataRow delivered in rows)
            {
                string error = OrderClosedError(Order(OrderRow(delivered.Field<Guid>("guid_ordine_riga"))));
                if (error != null)
                {
                    throw new InvalidOperationException(error);
                }
                _data.Tables["righe_evase"].Rows.Remove(delivered);
            }
            return rows.Count;
        }

        /// <summary>
        /// The barcode's stock less what was delivered from it.
        /// </summary>
        public DataSet GetAvailableQuantityDeliveryByBarcode(string companyCode, string userCode, int workstationId, string barcode)
        {
            var table = NewTable("disponibilita", "id_mov_barcode", "cod_art", "cod_um_doc", "qta_merce_disponibile",
                "qta_netto_disponibile", "qta_pezzi_disponibile", "qta_colli_disponibile", "qta_pallet_disponibile");
            DataRow barcodeRow = Barcode(barcode);
            if (barcodeRow != null)
            {
                Fill(table, Available(barcodeRow).Values, barcodeRow);
            }
            return ToDataSet(table);
        }

        /// <summary>
        /// The quantity in the item's unit umCode with its net, pieces and parcels, by the item's
        /// unit conversions (each unit's net, qta_conversione).
        /// </summary>
        public BusinessGoodsQuantity GetQuantityByConversions(string companyCode, string userCode, int workstationId, string warehouseItemCode, string warehouseUmCode, decimal quantity)
        {
            decimal net = Round(quantity * ItemUnit(warehouseItemCode, warehouseUmCode).Field<decimal>("qta_conversione"));
            return new BusinessGoodsQuantity
            {
                UmCode = warehouseUmCode,
                Quantity = quantity,
                Net = net,
                Pieces = Count(warehouseItemCode, "qta_pezzi", net),
                Parcels = Count(warehouseItemCode, "qta_colli", net),
            };
        }

        /// <summary>
        /// Turns each order named by the keys (order ids; a key naming a delivery day is the day the
        /// orders belong to) into a sales document of its delivered rows and marks the order
        /// processed. The answer holds the documents made; errors tells why an order was not.
        /// </summary>
        public DataSet DeliveryOrderToDocumentSales(string companyCode, string userCode, int workstationId, string[] keys, out string[] errors)
        {
            var documents = NewTable("documento", "guid_documento", "num_doc", "dat_documento", "guid_ordine", "des_clifor", "des_sede");
            var documentRows = NewTable("documento_righe", "guid_documento", "num_riga", "cod_art", "des_art", "id_mov_barcode", "cod_um_doc",
                "qta_merce", "qta_netto", "qta_pezzi", "qta_colli", "qta_pallet", "id_partita", "id_lotto", "dat_scadenza");
            var messages = new List<string>();
            var keyGuids = new List<Guid>();
            foreach (string key in keys ?? new string[0])
            {
                if (Guid.TryParse(key, out Guid guid) && (Rows("ordini").Any(o => o.Field<Guid>("guid_ordine") == guid)
                    || Rows("consegne").Any(d => d.Field<Guid>("guid_delivery") == guid)))
                {
                    keyGuids.Add(guid);
                }
                else
                {
                    messages.Add("Chiave non valida: " + key);
                }
            }
            List<Guid> days = keyGuids.Where(g => Rows("consegne").Any(d => d.Field<Guid>("guid_delivery") == g)).ToList();

            foreach (DataRow order in Rows("ordini").Where(o => keyGuids.Contains(o.Field<Guid>("guid_ordine"))).ToList())
            {
                string number = "Ordine " + order.Field<int>("num_doc") + ": ";
                List<DataRow> delivered = DeliveredRows(Guid.Empty, order.Field<Guid>("guid_ordine"), Guid.Empty).OrderBy(d => OrderRow(d.Field<Guid>("guid_ordine_riga")).Field<int>("num_riga")).ThenBy(d => d.Field<int>("num_row")).ToList();
                string error = days.Count > 0 && !days.Contains(order.Field<Guid>("guid_delivery")) ? "non appartiene alla consegna indicata."
                    : OrderClosedError(order) ?? (delivered.Count == 0 ? "nessuna riga evasa." : null);
                if (error != null)
                {
                    messages.Add(number + error);
                    continue;
                }

                var document = _data.Tables["documenti"].NewRow();
                document["guid_documento"] = Guid.NewGuid();
                document["num_doc"] = Rows("documenti").Select(d => d.Field<int>("num_doc")).DefaultIfEmpty(0).Max() + 1;
                document["dat_documento"] = DateTime.Today;
                document["guid_ordine"] = order["guid_ordine"];
                _data.Tables["documenti"].Rows.Add(document);
                order["flg_elaborato"] = true;
                Fill(documents, document, order);

                int rowNumber = 0;
                foreach (DataRow row in delivered)
                {
                    var values = new Dictionary<string, object>
                    {
                        ["guid_documento"] = document["guid_documento"],
                        ["num_riga"] = ++rowNumber,
                        ["cod_art"] = row["cod_art_evas"],
                        ["des_art"] = Item(row.Field<string>("cod_art_evas"))?["des_art"],
                        ["qta_merce"] = row["qta_merce_evas"],
                        ["qta_netto"] = row["qta_netto_evas"],
                        ["qta_pezzi"] = row["qta_pezzi_evas"],
                        ["qta_colli"] = row["qta_colli_evas"],
                        ["qta_pallet"] = row["qta_pallet_evas"],
                    };
                    AddTraceability(values, Barcode(row.Field<string>("id_mov_barcode")));
                    Fill(documentRows, values, row);
                }
            }

            errors = messages.ToArray();
            var result = new DataSet();
            result.Tables.Add(documents);
            result.Tables.Add(documentRows);
            return result;
        }

        /// <summary>
        /// The barcode's item with its stock, averages and what is still available.
        /// </summary>
        public DataSet GetDetailInfo(string companyCode, string userCode, int workstationId, string barcode)
        {
            var table = NewTable("dettaglio", "id_mov_barcode", "cod_art", "des_art_riga", "qta_esistenza", "cod_um_doc",
                "des_nome_campo_calc_codumdoc", "ind_tipo_pesomedio", "qta_netto_media", "qta_pezzi_media", "qta_colli_media",
                "qta_merce_disponibile", "qta_netto_disponibile", "qta_pezzi_disponibile", "qta_colli_disponibile");
            DataRow barcodeRow = Barcode(barcode);
            if (barcodeRow != null)
            {
                string itemCode = barcodeRow.Field<string>("cod_art");
                Dictionary<string, object> values = Available(barcodeRow).Values;
                values["des_art_riga"] = Item(itemCode)?["des_art"];
                values["des_nome_campo_calc_codumdoc"] = CalculateField(itemCode, barcodeRow.Field<string>("cod_um_doc"));
                Fill(table, values, barcodeRow, Item(itemCode));
            }
            return ToDataSet(table);
        }

        public DataSet GetUmsByItem(string companyCode, string userCode, int workstationId, string warehouseItemCode)
        {
            return Copy("articoli_um", Rows("articoli_um").Where(u => u.Field<string>("cod_art") == warehouseItemCode),
                "cod_art", "cod_um", "des_nome_campo_calc", "flg_default");
        }

        #endregion

        #region Data

        private IEnumerable<DataRow> Rows(string table)
        {
            return _data.Tables[table].Rows.Cast<DataRow>();
        }

        private DataRow Barcode(string barcode)
        {
            return Rows("barcode").FirstOrDefault(b => b.Field<string>("id_mov_barcode") == barcode);
        }

        private DataRow Item(string itemCode)
        {
            return Rows("articoli").FirstOrDefault(i => i.Field<string>("cod_art") == itemCode);
        }

        private DataRow OrderRow(Guid orderRowGuid)
        {
            return Rows("ordini_righe").First(r => r.Field<Guid>("guid_ordine_riga") == orderRowGuid);
        }

        private DataRow Order(DataRow orderRow)
        {
            return Rows("ordini").First(o => o.Field<Guid>("guid_ordine") == orderRow.Field<Guid>("guid_ordine"));
        }

        private DataRow Delivery(DataRow order)
        {
            return Rows("consegne").First(d => d.Field<Guid>("guid_delivery") == order.Field<Guid>("guid_delivery"));
        }

        /// <summary>
        /// The order rows of the delivery day, order and order row; an empty id does not restrict.
        /// </summary>
        private IEnumerable<DataRow> OrderRows(Guid deliveryGuid, Guid orderGuid, Guid orderRowGuid)
        {
            return Rows("ordini_righe").Where(r =>
                (orderRowGuid == Guid.Empty || r.Field<Guid>("guid_ordine_riga") == orderRowGuid)
                && (orderGuid == Guid.Empty || r.Field<Guid>("guid_ordine") == orderGuid)
                && (deliveryGuid == Guid.Empty || Order(r).Field<Guid>("guid_delivery") == deliveryGuid));
        }

        private IEnumerable<DataRow> DeliveredRows(Guid deliveryGuid, Guid orderGuid, Guid orderRowGuid)
        {
            var orderRows = new HashSet<Guid>(OrderRows(deliveryGuid, orderGuid, orderRowGuid).Select(r => r.Field<Guid>("guid_ordine_riga")));
            return Rows("righe_evase").Where(d => orderRows.Contains(d.Field<Guid>("guid_ordine_riga")));
        }

        private IEnumerable<DataRow> DeliveredRows(DataRow orderRow)
        {
            return Rows("righe_evase").Where(d => d.Field<Guid>("guid_ordine_riga") == orderRow.Field<Guid>("guid_ordine_riga"));
        }

        private decimal DeliveredQuantity(DataRow orderRow)
        {
            return DeliveredRows(orderRow).Sum(d => d.Field<decimal>("qta_merce_evas"));
        }

        private static string OrderClosedError(DataRow order)
        {
            return order.Field<bool>("flg_elaborato") ? "L'ordine " + order.Field<int>("num_doc") + " è già elaborato." : null;
        }

        private DataRow NewDeliveredRow(DataRow orderRow, Guid deliveryRowGuid)
        {
            DataRow delivered = _data.Tables["righe_evase"].NewRow();
            delivered["guid_delivery_row"] = deliveryRowGuid;
            delivered["guid_ordine_riga"] = orderRow["guid_ordine_riga"];
            delivered["num_row"] = DeliveredRows(orderRow).Select(d => d.Field<int>("num_row")).DefaultIfEmpty(0).Max() + 1;
            delivered["cod_um_doc"] = orderRow["cod_um_doc"];
            return delivered;
        }

        /// <summary>
        /// A delivered row with the barcode's quantities, its goods quantity in the order row's unit.
        /// </summary>
        private void AddDeliveredRow(DataRow orderRow, DataRow barcode)
        {
            DataRow delivered = NewDeliveredRow(orderRow, Guid.NewGuid());
            delivered["cod_art_evas"] = barcode["cod_art"];
            delivered["id_mov_barcode"] = barcode["id_mov_barcode"];
            delivered["qta_merce_evas"] = ConvertQuantity(barcode.Field<string>("cod_art"), barcode.Field<string>("cod_um_doc"),
                barcode.Field<decimal>("qta_merce"), orderRow.Field<string>("cod_um_doc"));
            delivered["qta_netto_evas"] = barcode["qta_netto"];
            delivered["qta_pezzi_evas"] = barcode["qta_pezzi"];
            delivered["qta_colli_evas"] = barcode["qta_colli"];
            delivered["qta_pallet_evas"] = barcode["qta_pallet"];
            _data.Tables["righe_evase"].Rows.Add(delivered);
        }

        private sealed class Availability
        {
            public decimal Quantity;

            public Dictionary<string, object> Values;
        }

        /// <summary>
        /// Stock of the barcode less the delivered rows taken from it (their goods quantity back
        /// in the barcode's unit).
        /// </summary>
        private Availability Available(DataRow barcode)
        {
            List<DataRow> delivered = Rows("righe_evase").Where(d => d.Field<string>("id_mov_barcode") == barcode.Field<string>("id_mov_barcode")).ToList();
            string itemCode = barcode.Field<string>("cod_art");
            decimal quantity = barcode.Field<decimal>("qta_esistenza") - delivered.Sum(d =>
                ConvertQuantity(itemCode, d.Field<string>("cod_um_doc"), d.Field<decimal>("qta_merce_evas"), barcode.Field<string>("cod_um_doc")));
            return new Availability
            {
                Quantity = quantity,
                Values = new Dictionary<string, object>
                {
                    ["qta_merce_disponibile"] = quantity,
                    ["qta_netto_disponibile"] = barcode.Field<decimal>("qta_netto_esistenza") - delivered.Sum(d => d.Field<decimal>("qta_netto_evas")),
                    ["qta_pezzi_disponibile"] = barcode.Field<int>("qta_pezzi_esistenza") - delivered.Sum(d => d.Field<int>("qta_pezzi_evas")),
                    ["qta_colli_disponibile"] = barcode.Field<int>("qta_colli_esistenza") - delivered.Sum(d => d.Field<int>("qta_colli_evas")),
                    ["qta_pallet_disponibile"] = barcode.Field<int>("qta_pallet_esistenza") - delivered.Sum(d => d.Field<int>("qta_pallet_evas")),
                },
            };
        }

        private DataRow ItemUnit(string itemCode, string umCode)
        {
            DataRow unit = Rows("articoli_um").FirstOrDefault(u => u.Field<string>("cod_art") == itemCode && u.Field<string>("cod_um") == umCode);
            if (unit == null)
            {
                throw new InvalidOperationException("Unità di misura " + umCode + " non prevista per l'articolo " + itemCode + ".");
            }
            return unit;
        }

        private string CalculateField(string itemCode, string umCode)
        {
            return Rows("articoli_um").FirstOrDefault(u => u.Field<string>("cod_art") == itemCode && u.Field<string>("cod_um") == umCode)?.Field<string>("des_nome_campo_calc");
        }

        private static decimal Round(decimal quantity)
        {
            return Math.Round(quantity, 3, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// From one of the item's units to another, through the net of each.
        /// </summary>
        private decimal ConvertQuantity(string itemCode, string fromUmCode, decimal quantity, string toUmCode)
        {
            if (fromUmCode == toUmCode)
            {
                return quantity;
            }
            return Round(quantity * ItemUnit(itemCode, fromUmCode).Field<decimal>("qta_conversione") / ItemUnit(itemCode, toUmCode).Field<decimal>("qta_conversione"));
        }

        /// <summary>
        /// How many of the item's unit counted in field (pieces or parcels) the net makes; 0 when
        /// the item has no such unit.
        /// </summary>
        private int Count(string itemCode, string field, decimal net)
        {
            DataRow unit = Rows("articoli_um").FirstOrDefault(u => u.Field<string>("cod_art") == itemCode && u.Field<string>("des_nome_campo_calc") == field);
            return unit == null ? 0 : (int)Math.Round(net / unit.Field<decimal>("qta_conversione"), MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// The shelf where goods of the item were last loaded, null when none were.
        /// </summary>
        private DataRow Shelf(string itemCode)
        {
            DataRow load = Rows("scaffali_carichi")
                .Where(l => Barcode(l.Field<string>("id_mov_barcode"))?.Field<string>("cod_art") == itemCode)
                .OrderByDescending(l => l.Field<int>("num_carico")).FirstOrDefault();
            return load == null ? null : Rows("scaffali").First(s => s.Field<string>("id_barcode_scaffale") == load.Field<string>("id_barcode_scaffale"));
        }

        /// <summary>
        /// Lot, round and expiry of the barcode (expiry kept as days from today).
        /// </summary>
        private static void AddTraceability(Dictionary<string, object> values, DataRow barcode)
        {
            if (barcode == null)
            {
                return;
            }
            values["id_lotto"] = barcode["id_lotto"];
            values["id_partita"] = barcode["id_partita"];
            values["dat_scadenza"] = barcode.IsNull("num_giorni_scadenza") ? null : (object)DateTime.Today.AddDays(barcode.Field<int>("num_giorni_scadenza"));
        }

        private Dictionary<string, object> OrderValues(DataRow order)
        {
            return new Dictionary<string, object>
            {
                ["dat_evas"] = DateTime.Today.AddDays(Delivery(order).Field<int>("num_giorni")),
                ["dat_documento"] = DateTime.Today.AddDays(order.Field<int>("num_giorni_documento")),
            };
        }

        private DataSet OrderHeaders(IEnumerable<DataRow> orders)
        {
            var table = NewTable("ordini", "guid_delivery", "guid_ordine", "des_clifor", "des_sede", "num_doc", "sig_serie_doc",
                "dat_documento", "dat_evas", "qta_merce_ord", "qta_pezzi_ord", "qta_colli_ord", "qta_pallet_ord", "qta_merce_evas",
                "cod_giro", "des_vettore", "flg_elaborato", "flg_doc_sololettura", "flg_doc_stampato", "ind_ctr_esist_disp_evas");
            foreach (DataRow order in orders)
            {
                List<DataRow> rows = OrderRows(Guid.Empty, order.Field<Guid>("guid_ordine"), Guid.Empty).ToList();
                Dictionary<string, object> values = OrderValues(order);
                values["qta_merce_ord"] = rows.Sum(r => r.Field<decimal>("qta_merce_ord"));
                values["qta_pezzi_ord"] = rows.Sum(r => r.Field<int>("qta_pezzi_ord"));
                values["qta_colli_ord"] = rows.Sum(r => r.Field<int>("qta_colli_ord"));
                values["qta_pallet_ord"] = rows.Sum(r => r.Field<int>("qta_pallet_ord"));
                values["qta_merce_evas"] = rows.Sum(DeliveredQuantity);
                Fill(table, values, order);
            }
            return ToDataSet(table);
        }

        /// <summary>
        /// The order row's values as both row lists show them: its delivered sums, the
        /// traceability of its last delivered row, its item's shelf and groups.
        /// </summary>
        private Dictionary<string, object> OrderRowValues(DataRow orderRow)
        {
            List<DataRow> delivered = DeliveredRows(orderRow).OrderBy(d => d.Field<int>("num_row")).ToList();
            string itemCode = orderRow.Field<string>("cod_art");
            DataRow shelf = Shelf(itemCode);
            Dictionary<string, object> values = OrderValues(Order(orderRow));
            values["des_nome_campo_calc_codumdoc"] = CalculateField(itemCode, orderRow.Field<string>("cod_um_doc"));
            values["qta_merce_evas"] = delivered.Sum(d => d.Field<decimal>("qta_merce_evas"));
            values["qta_pezzi_evas"] = delivered.Sum(d => d.Field<int>("qta_pezzi_evas"));
            values["qta_colli_evas"] = delivered.Sum(d => d.Field<int>("qta_colli_evas"));
            values["qta_pallet_evas"] = delivered.Sum(d => d.Field<int>("qta_pallet_evas"));
            values["num_ordine_scaffale"] = shelf?["num_ordine_scaffale"];
            values["id_barcode_scaffale"] = shelf?["id_barcode_scaffale"];
            AddTraceability(values, Barcode(delivered.LastOrDefault()?.Field<string>("id_mov_barcode")));
            return values;
        }

        private DataSet CustomerOrderRows(IEnumerable<DataRow> orderRows)
        {
            var table = NewTable("ordini_righe", "guid_delivery", "guid_ordine", "guid_ordine_riga", "num_riga", "cod_art", "des_art",
                "cod_um_doc", "des_nome_campo_calc_codumdoc", "qta_merce_ord", "qta_pezzi_ord", "qta_colli_ord", "qta_pallet_ord",
                "qta_merce_evas", "qta_pezzi_evas", "qta_colli_evas", "qta_pallet_evas", "id_partita", "id_lotto", "dat_scadenza",
                "num_ordine_scaffale", "id_barcode_scaffale", "cod_gruppo_merc", "cod_sottogruppo_merc", "cod_linea_prod", "cod_gruppo_stat");
            foreach (DataRow orderRow in orderRows)
            {
                Fill(table, OrderRowValues(orderRow), orderRow, Order(orderRow), Item(orderRow.Field<string>("cod_art")));
            }
            return ToDataSet(table);
        }

        private DataSet ItemOrderRows(IEnumerable<DataRow> orderRows)
        {
            var table = NewTable("articoli_ordini", "guid_delivery", "guid_ordine", "guid_ordine_riga", "des_clifor", "des_sede", "num_doc",
                "sig_serie_doc", "des_vettore", "flg_elaborato", "flg_doc_stampato", "ind_ctr_esist_disp_evas", "cod_art", "des_art",
                "cod_um_doc", "des_nome_campo_calc_codumdoc", "qta_merce_ord", "qta_pezzi_ord", "qta_colli_ord", "qta_pallet_ord",
                "qta_merce_evas", "qta_pezzi_evas", "qta_colli_evas", "qta_pallet_evas", "id_partita", "id_lotto", "dat_scadenza");
            foreach (DataRow orderRow in orderRows)
            {
                Fill(table, OrderRowValues(orderRow), orderRow, Order(orderRow), Item(orderRow.Field<string>("cod_art")));
            }
            return ToDataSet(table);
        }

        /// <summary>
        /// One row per item of the delivery day, its quantities summed over its order rows in the
        /// item's unit; its stock check is the strictest of its orders' (blocking "1", then
        /// non-blocking "2", then none "0").
        /// </summary>
        private DataSet ItemHeaders(Guid deliveryGuid, IEnumerable<string> itemCodes)
        {
            var table = NewTable("articoli", "guid_delivery", "cod_art", "des_art", "cod_um_doc", "num_ordini", "qta_merce_ord",
                "qta_pezzi_ord", "qta_colli_ord", "qta_pallet_ord", "qta_merce_evas", "num_ordine_scaffale", "id_barcode_scaffale",
                "cod_gruppo_merc", "cod_sottogruppo_merc", "cod_linea_prod", "cod_gruppo_stat", "ind_ctr_esist_disp_evas");
            foreach (string itemCode in itemCodes.ToList())
            {
                DataRow item = Item(itemCode);
                string umCode = item.Field<string>("cod_um");
                List<DataRow> rows = OrderRows(deliveryGuid, Guid.Empty, Guid.Empty).Where(r => r.Field<string>("cod_art") == itemCode).ToList();
                List<string> checks = rows.Select(r => Order(r).Field<string>("ind_ctr_esist_disp_evas")).ToList();
                DataRow shelf = Shelf(itemCode);
                var values = new Dictionary<string, object>
                {
                    ["guid_delivery"] = deliveryGuid,
                    ["cod_um_doc"] = umCode,
                    ["num_ordini"] = rows.Select(r => r.Field<Guid>("guid_ordine")).Distinct().Count(),
                    ["qta_merce_ord"] = rows.Sum(r => ConvertQuantity(itemCode, r.Field<string>("cod_um_doc"), r.Field<decimal>("qta_merce_ord"), umCode)),
                    ["qta_pezzi_ord"] = rows.Sum(r => r.Field<int>("qta_pezzi_ord")),
                    ["qta_colli_ord"] = rows.Sum(r => r.Field<int>("qta_colli_ord")),
                    ["qta_pallet_ord"] = rows.Sum(r => r.Field<int>("qta_pallet_ord")),
                    ["qta_merce_evas"] = rows.Sum(r => ConvertQuantity(itemCode, r.Field<string>("cod_um_doc"), DeliveredQuantity(r), umCode)),
                    ["num_ordine_scaffale"] = shelf?["num_ordine_scaffale"],
                    ["id_barcode_scaffale"] = shelf?["id_barcode_scaffale"],
                    ["ind_ctr_esist_disp_evas"] = checks.Contains("1") ? "1" : checks.Contains("2") ? "2" : "0",
                };
                Fill(table, values, item);
            }
            return ToDataSet(table);
        }

        /// <summary>
        /// An OBMENO barcode: 20 characters, the first one of its type letters, no lowercase after.
        /// </summary>
        private static bool IsObmenoBarcode(string barcode)
        {
            return barcode != null && barcode.Length == 20 && "ACMOPTUX".IndexOf(char.ToUpperInvariant(barcode[0])) >= 0
                && barcode.Substring(1) == barcode.Substring(1).ToUpperInvariant();
        }

        #endregion

        #region Result tables

        /// <summary>
        /// The column type follows the column naming: guid_ Guid, flg_ bool, dat_ DateTime, num_
        /// and id_lotto/id_partita int, qta_ decimal except the counts of pieces, parcels and
        /// pallets (int); the rest string.
        /// </summary>
        internal static Type ColumnType(string column)
        {
            if (column.StartsWith("guid_")) return typeof(Guid);
            if (column.StartsWith("flg_")) return typeof(bool);
            if (column.StartsWith("dat_")) return typeof(DateTime);
            if (column.StartsWith("num_") || column == "id_lotto" || column == "id_partita") return typeof(int);
            if (column.StartsWith("qta_pezzi") || column.StartsWith("qta_colli") || column.StartsWith("qta_pallet")) return typeof(int);
            if (column.StartsWith("qta_")) return typeof(decimal);
            return typeof(string);
        }

        internal static DataTable NewTable(string name, params string[] columns)
        {
            var table = new DataTable(name);
            foreach (string column in columns)
            {
                DataColumn dataColumn = table.Columns.Add(column, ColumnType(column));
                if (dataColumn.DataType == typeof(DateTime))
                {
                    dataColumn.DateTimeMode = DataSetDateTime.Unspecified;
                }
            }
            return table;
        }

        /// <summary>
        /// Adds a row: each column from values, else from the first source row that has it.
        /// </summary>
        private static void Fill(DataTable table, Dictionary<string, object> values, params DataRow[] sources)
        {
            DataRow row = table.NewRow();
            foreach (DataColumn column in table.Columns)
            {
                object value;
                if (values == null || !values.TryGetValue(column.ColumnName, out value))
                {
                    DataRow source = sources.FirstOrDefault(s => s != null && s.Table.Columns.Contains(column.ColumnName));
                    value = source?[column.ColumnName];
                }
                row[column] = value ?? DBNull.Value;
            }
            table.Rows.Add(row);
        }

        private static void Fill(DataTable table, params DataRow[] sources)
        {
            Fill(table, null, sources);
        }

        private static DataSet Copy(string name, IEnumerable<DataRow> rows, params string[] columns)
        {
            DataTable table = NewTable(name, columns);
            foreach (DataRow row in rows)
            {
                Fill(table, row);
            }
            return ToDataSet(table);
        }

        private static DataSet ToDataSet(DataTable table)
        {
            var result = new DataSet();
            result.Tables.Add(table);
            return result;
        }

        #endregion
    }

    /// <summary>
    /// The goods quantity of GetQuantityByConversions, as the service's XML type names it.
    /// </summary>
    [XmlType(Namespace = SoapDispatcher.ServiceNamespace)]
    public class BusinessGoodsQuantity
    {
        public int Pieces { get; set; }

        public int Parcels { get; set; }

        public string UmCode { get; set; }

        public decimal Quantity { get; set; }

        public decimal Net { get; set; }
    }
}

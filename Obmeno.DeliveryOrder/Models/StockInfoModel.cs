using System;
using System.Data;
using Obmeno.Fwk.Data;

namespace Obmeno.DeliveryOrder.Models
{
    /// <summary>
    /// What is still available in stock for a scanned barcode, read from the same
    /// qta_*_disponibile columns that DetailInfoModel reads.
    /// </summary>
    public class StockInfoModel
    {
        public StockInfoModel(DataRow row)
        {
            Barcode = row.GetFieldValue<string>("id_mov_barcode");
            WarehouseItemCode = row.GetFieldValue<string>("cod_art");
            UmCode = row.GetFieldValue<string>("cod_um_doc");
            AvailableQuantity = row.GetFieldValue<decimal>("qta_merce_disponibile");
            AvailableNet = row.GetFieldValue<decimal>("qta_netto_disponibile");
            AvailablePieces = row.GetFieldValue<int>("qta_pezzi_disponibile");
            AvailableParcels = row.GetFieldValue<int>("qta_colli_disponibile");
            AvailablePallets = row.GetFieldValue<int>("qta_pallet_disponibile");
        }

        public string Barcode { get; }

        public string WarehouseItemCode { get; }

        /// <summary>
        /// The unit AvailableQuantity is counted in.
        /// </summary>
        public string UmCode { get; }

        public decimal AvailableQuantity { get; }

        public decimal AvailableNet { get; }

        public int AvailablePieces { get; }

        public int AvailableParcels { get; }

        public int AvailablePallets { get; }

        /// <summary>
        /// True while anything of the barcode is left in stock.
        /// </summary>
        public bool IsAvailableQuantity()
        {
            return AvailableQuantity > decimal.Zero;
        }

        /// <summary>
        /// True when the stock covers the quantities asked for: the goods quantity is compared
        /// when it is in the stock's unit, net, pieces, parcels and pallets always.
        /// </summary>
        public bool IsAvailableQuantity(decimal goodsQuantity, string umCode, decimal net, int pieces, int parcels, int pallets)
        {
            if (string.Equals(umCode, UmCode, StringComparison.OrdinalIgnoreCase) && goodsQuantity > AvailableQuantity)
            {
                return false;
            }

            return net <= AvailableNet
                && pieces <= AvailablePieces
                && parcels <= AvailableParcels
                && pallets <= AvailablePallets;
        }
    }
}

/*
 * Codes run one above values, so code "1" and value 0 both give ByWarehouseItem; string and int
 * lookups differ.
 */
using System.ComponentModel;

namespace Obmeno.Fwk.Enumerates
{
    [Description("ind_tipo_quadratura_inventario")]
    public enum InventoryAdjustmentModeType
    {
        [Description("1")]
        ByWarehouseItem = 0,

        [Description("2")]
        ByRound = 1,

        [Description("3")]
        ByBatch = 2,

        [Description("4")]
        ByBarcode = 3,
    }
}

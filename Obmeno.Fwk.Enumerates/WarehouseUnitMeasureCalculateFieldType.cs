/*
 * Maps each quantity kind to a code such as qta_netto; Unknow at 0 carries qta_merce, so a failed
 * GetValue still yields that code.
 */
using System.ComponentModel;

namespace Obmeno.Fwk.Enumerates
{
    [Description("ind_des_nome_campo_calc")]
    public enum WarehouseUnitMeasureCalculateFieldType
    {
        [Description("qta_merce")]
        Unknow = 0,

        [Description("qta_netto")]
        Net = 1,

        [Description("qta_pezzi")]
        Pieces = 2,

        [Description("qta_colli")]
        Parcels = 3,

        [Description("qta_pallet")]
        Pallet = 4
    }
}

/*
 * Order filter modes with letter codes; an empty code passed to GetValue yields All, the lowest
 * value.
 */
using System.ComponentModel;

namespace Obmeno.Fwk.Enumerates
{
    [Description("ind_tipovisual_ordimp")]
    public enum OrdersFilterModeType
    {
        [Description("A")]
        All = 0,

        [Description("E")]
        OnlyDelivered = 1,

        [Description("I")]
        OnlyDelivering = 2,        
    }
}

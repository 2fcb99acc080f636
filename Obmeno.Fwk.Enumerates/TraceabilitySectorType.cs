/*
 * Sectors take implicit values 0 to 7 in declaration order, so inserting a member shifts later
 * numbers; each code repeats its member name.
 */
using System.ComponentModel;

namespace Obmeno.Fwk.Enumerates
{ 
    public enum TraceabilitySectorType
    { 
        [Description("Unknown")]
        Unknown,

        [Description("Common")]
        Common,

        [Description("Generic")]
        Generic,

        [Description("Meat")]
        Meat,

        [Description("Grocery")]
        Grocery,

        [Description("Fruit")]
        Fruit,

        [Description("Fish")]
        Fish,

        [Description("Dairy")]
        Dairy
    }
}

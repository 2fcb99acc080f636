using System.ComponentModel;

namespace Obmeno.Fwk.Enumerates
{ 
    public enum ObmenoBarcodeType
    {
        /// <summary>
        /// No Description is "Unknow", so blank input resolves to this member through the
        /// zero-value default.
        /// </summary>
        [Description("Unknow")]
        Unknow = 0,

        [Description("A")]
        WarehouseItem = 1,

        [Description("C")]
        Package = 2,
        
        [Description("M")]
        Slaughter = 3,

        [Description("O")]
        Order = 4,

        [Description("P")]
        Pallet = 5,

        [Description("T")]
        AggregateItem = 6,

        [Description("U")]
        User = 7,

        /// <summary>
        /// Its code "X" is the first character of every ObmenoCommandType code.
        /// </summary>
        [Description("X")]
        ObmenoCommand = 8        
    }
}

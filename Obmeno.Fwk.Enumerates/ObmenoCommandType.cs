using System.ComponentModel;

namespace Obmeno.Fwk.Enumerates
{ 
    public enum ObmenoCommandType
    {
        /// <summary>
        /// Each code is 20 characters and starts with "X", the ObmenoCommand barcode letter.
        /// </summary>
        [Description("X0000000000000000000")]
        Unknown = 0,

        [Description("X0900010000000000000")]
        LogisticGatewayReset = 1,

        [Description("X0900020000000000000")]
        LogisticGatewayRemoveLastPallet = 2,

        [Description("X0910010000000000000")]
        LogisticAddWorkstationToGateway = 3,

        [Description("X0800010000000000000")]
        Gs1DialogStart = 4,

        [Description("X0800020000000000000")]
        Gs1DialogEnd = 5,
    }
}

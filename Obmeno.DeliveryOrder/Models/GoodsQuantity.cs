/*
 * Holds a goods amount: piece and parcel counts plus decimal quantity and net, all zeroed on
 * construction.
 */
namespace Obmeno.DeliveryOrder.Models
{
    public class GoodsQuantity
    {
        public GoodsQuantity()
        {
            this.Pieces = 0;
            this.Parcels = 0;
            this.Quantity = decimal.Zero;
            this.Net = decimal.Zero;
        }

        public int Pieces { get; set; }
        public int Parcels { get; set; }
        /// <summary>
        /// The constructor leaves this null until it is assigned.
        /// </summary>
        public string UmCode { get; set; }
        public decimal Quantity { get; set; }
        public decimal Net { get; set; }
    }
}

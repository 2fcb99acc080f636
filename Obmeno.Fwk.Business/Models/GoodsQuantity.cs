/*
 * Plain holder for counted pieces and parcels, a unit of measure code, and decimal quantity and
 * net values. All of these start at zero, with no unit code.
 */
namespace Obmeno.Fwk.Business.Models
{
    public class GoodsQuantity
    {
        public GoodsQuantity()
        {
            Pieces = 0;
            Parcels = 0;

            Quantity = decimal.Zero;
            Net = decimal.Zero;
        }

        public int Pieces { get; set; }
        public int Parcels { get; set; }
        public string? UmCode { get; set; }
        public decimal Quantity { get; set; }
        public decimal Net { get; set; }
    }
}

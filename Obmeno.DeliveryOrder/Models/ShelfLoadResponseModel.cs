/*
 * Shelf load result whose Reasons start as an empty array rather than null.
 */
namespace Obmeno.DeliveryOrder.Models
{
    public class ShelfLoadResponseModel
    {
        public ShelfLoadResponseModel()
        {
            Reasons = new string[0];
        }

        public bool IsSuccess { get; set; }

        public string[] Reasons { get; set; }
    }
}

/*
 * Event payload carrying the customer order detail row that an event refers to.
 */
using Obmeno.DeliveryOrder.Models.Customer;

namespace Obmeno.DeliveryOrder.Models
{
    public class OrderRowEventArgs
    {
        public CustomerOrderDetailModel Detail { get; set; }
    }
}

/*
 * Plain container for a selected warehouse code and delivery date.
 */
using System;

namespace Obmeno.DeliveryOrder.Models
{
    public class SelectionDataModel
    {
        public string WarehouseCode { get; set; }

        public DateTime DeliveryDate { get; set; }
    }
}

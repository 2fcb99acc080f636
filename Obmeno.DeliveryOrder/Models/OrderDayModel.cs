/*
 * Warehouse and date of a delivery day. They default to the "cod_dep" enterprise setting and
 * today's date, and the model counts as empty until a non-empty delivery GUID is assigned.
 */
using System;

namespace Obmeno.DeliveryOrder.Models
{
    public class OrderDayModel
    {
        public OrderDayModel()
        {
            WarehouseCode = App.ObmenoApp.EnterpriseSettings.GetValue<string>("cod_dep");
            DeliveryDate = DateTime.Now.Date;
        }

        public Guid DeliveryGuid { get; set; }

        public string WarehouseCode { get; set; }

        public DateTime DeliveryDate { get; set; }

        public bool IsEmpty => Guid.Empty == DeliveryGuid;
    }
}

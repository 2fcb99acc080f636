/*
 * Reply returned by several service calls. Each constructor fills only the fields for one kind of
 * reply (a quantity, an order detail, or a row-add outcome with its GUID and errors) and leaves
 * the rest at their defaults.
 */
using System;
using Obmeno.DeliveryOrder.Models.Customer;

namespace Obmeno.DeliveryOrder.Models
{
    public class ServiceResponseModel
    {
        public ServiceResponseModel()
        {
        }

        public ServiceResponseModel(decimal quantity)
        {
            Quantity = quantity;
        }

        public ServiceResponseModel(CustomerOrderDetailModel orderDetail)
        {
            OrderDetail = orderDetail;
        }

        public ServiceResponseModel(bool rowAdded, Guid orderRowGuid, string[] errors)
        {
            RowAdded = rowAdded;
            OrderRowGuid = orderRowGuid;
            Errors = errors;
        }

        /// <summary>
        /// Get-only, so only the order-detail constructor can set it, and it stays null otherwise.
        /// </summary>
        public CustomerOrderDetailModel OrderDetail { get; }
        public bool RowAdded { get; set; }
        /// <summary>
        /// No constructor sets this flag, so it stays false unless assigned.
        /// </summary>
        public bool RowDeleted { get; set; }

        public string[] Errors { get; set; }

        public Guid OrderRowGuid { get; set; }

        public decimal Quantity { get; set; }
    }
}

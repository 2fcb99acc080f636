/*
 * Declares a model class whose only constructor takes an ADO.NET DataSet.
 */
using System.Data;

namespace Obmeno.DeliveryOrder.Models
{
    public class WarehouseDocument
    {
        public WarehouseDocument(DataSet dataset)
        {
        }
    }
}

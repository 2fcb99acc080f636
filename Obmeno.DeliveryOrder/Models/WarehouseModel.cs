/*
 * Holds a warehouse code and description from a data row; IsEmpty marks instances built without
 * one.
 */
using System.Data;

namespace Obmeno.DeliveryOrder.Models
{
    public class WarehouseModel
    {
        public WarehouseModel()
        {
            this.IsEmpty = true;
        }

        public WarehouseModel(DataRow row)
        {
            this.Code = row["cod_dep"].ToString();
            this.Description = row["des_dep"].ToString();
            this.IsEmpty = false;
        }

        /// <summary>
        /// Fixed at construction, so setting Code later still leaves it true.
        /// </summary>
        public bool IsEmpty { get; }
        public string Code { get; set; }
        public string Description { get; set; }
    }

}

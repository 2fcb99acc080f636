/*
 * Outcome of a detail edit. The parameterless constructor marks an empty result, and the barcode
 * constructor marks a filled one whose unit and quantity fields are assigned afterwards.
 */
namespace Obmeno.DeliveryOrder.Models
{
    public class DetailEditorResultModel
    {
        public DetailEditorResultModel()
        {
            IsEmpty = true;
        }

        public DetailEditorResultModel(string barcode)
        {
            Barcode = barcode;
            IsEmpty = false;
        }

        /// <summary>
        /// Fixed by the chosen constructor, so an empty result also leaves Barcode null.
        /// </summary>
        public bool IsEmpty { get; }

        public string Barcode { get; }

        public string UmCode { get; set; }

        public decimal GoodsQuantity { get; set; }

        public decimal Net { get; set; }

        public int Pieces { get; set; }

        public int Parcels { get; set; }

        public int Pallets { get; set; }
    }
}

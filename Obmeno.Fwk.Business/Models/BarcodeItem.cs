/*
 * Holds a single barcode string, which is empty when built with the parameterless constructor.
 */
namespace Obmeno.Fwk.Business.Models
{
    public class BarcodeItem
    {
        public BarcodeItem()
        {
            Barcode = string.Empty;
        }

        public BarcodeItem(string barcode)
        {
            Barcode = barcode;
        }

        public string Barcode { get; set; }
    }
}

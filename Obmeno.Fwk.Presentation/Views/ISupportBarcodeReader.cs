using Obmeno.Fwk.Business.Barcodes;

namespace Obmeno.Fwk.Presentation.Views
{
    /// <summary>
    /// A page that takes the scans of the barcode reader while it is the current page.
    /// </summary>
    public interface ISupportBarcodeReader
    {
        void BarcodeReceived(ObmenoBarcode barcode);
    }
}

// Stand-in for ZXing.Net.Mobile: ZXing.Mobile.MobileBarcodeScanningOptions, what a camera scanner
// looks for (the barcode formats) and how it decodes. BarcodeFormat comes from the real ZXing.Net.
using System.Collections.Generic;

namespace ZXing.Mobile
{
    public class MobileBarcodeScanningOptions
    {
        /// <summary>The formats the scanner decodes; empty means every format.</summary>
        public List<BarcodeFormat> PossibleFormats { get; set; } = new List<BarcodeFormat>();

        public bool? AssumeGS1 { get; set; }

        public bool? AutoRotate { get; set; }

        public bool? UseFrontCameraIfAvailable { get; set; }
    }
}

// Stand-in for ZXing.Net.Mobile: ZXing.Net.Mobile.Forms.ZXingScannerView, the camera scanner view.
// Off-device there is no camera: a host or a test hands it each camera frame through ProcessFrame,
// which decodes it with the real ZXing.Net and raises OnScanResult while scanning and analyzing.
using Xamarin.Forms;
using ZXing.Mobile;

namespace ZXing.Net.Mobile.Forms
{
    public class ZXingScannerView : View
    {
        public delegate void ScanResultDelegate(Result result);

        public static readonly BindableProperty OptionsProperty =
            BindableProperty.Create(nameof(Options), typeof(MobileBarcodeScanningOptions), typeof(ZXingScannerView), null);

        public static readonly BindableProperty IsScanningProperty =
            BindableProperty.Create(nameof(IsScanning), typeof(bool), typeof(ZXingScannerView), false, BindingMode.TwoWay);

        public static readonly BindableProperty IsAnalyzingProperty =
            BindableProperty.Create(nameof(IsAnalyzing), typeof(bool), typeof(ZXingScannerView), true, BindingMode.TwoWay);

        public event ScanResultDelegate OnScanResult;

        public MobileBarcodeScanningOptions Options
        {
            get { return (MobileBarcodeScanningOptions)GetValue(OptionsProperty); }
            set { SetValue(OptionsProperty, value); }
        }

        /// <summary>Whether the camera is on.</summary>
        public bool IsScanning
        {
            get { return (bool)GetValue(IsScanningProperty); }
            set { SetValue(IsScanningProperty, value); }
        }

        /// <summary>Whether the frames the camera takes are decoded.</summary>
        public bool IsAnalyzing
        {
            get { return (bool)GetValue(IsAnalyzingProperty); }
            set { SetValue(IsAnalyzingProperty, value); }
        }

        /// <summary>
        /// One camera frame of width x height pixels in the given format (for example
        /// RGBLuminanceSource.BitmapFormat.Gray8 for luminance bytes, RGB24 or BGRA32). Decodes it
        /// for the Options' formats and raises OnScanResult with what it found. Returns the result,
        /// or null when the camera is off, analysis is paused or no barcode is found.
        /// </summary>
        public Result ProcessFrame(byte[] pixels, int width, int height, RGBLuminanceSource.BitmapFormat format)
        {
            if (!IsScanning || !IsAnalyzing)
                return null;

            var options = Options ?? new MobileBarcodeScanningOptions();
            var reader = new BarcodeReaderGeneric { AutoRotate = options.AutoRotate ?? false };
            reader.Options.PossibleFormats = options.PossibleFormats;
            reader.Options.AssumeGS1 = options.AssumeGS1 ?? false;

            var result = reader.Decode(new RGBLuminanceSource(pixels, width, height, format));
            if (result != null)
                OnScanResult?.Invoke(result);
            return result;
        }
    }
}

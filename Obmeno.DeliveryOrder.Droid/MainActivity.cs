using Android.App;
using Android.Content.PM;
using Android.OS;
using Obmeno.DeliveryOrder.Droid.Services;
using Obmeno.DeliveryOrder.Services;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace Obmeno.DeliveryOrder.Droid
{
    /// <summary>
    /// The start: makes the barcode scanner and the services that App needs before it is built,
    /// then loads App; the scanner's reader is open while the activity is in the foreground.
    /// </summary>
    [Activity(Label = "Obmeno.DeliveryOrder", Theme = "@style/MainTheme", MainLauncher = true, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.UiMode | ConfigChanges.ScreenLayout | ConfigChanges.SmallestScreenSize)]
    public class MainActivity : FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            var scanner = new BarcodeScannerDevice.BarcodeScanner();
            App.BarcodeScanner = new BarcodeScannerManager(scanner);
            App.EnterpriseService = new EnterpriseServiceManager(new LicenceServer.LicenceServerClient());
            App.CompanyService = new CompanyServiceManager(new CompanyService());

            Forms.Init(this, savedInstanceState);
            LoadApplication(new App());
        }

        protected override void OnResume()
        {
            base.OnResume();
            App.BarcodeScanner.OpenBarcodeReader();
        }

        protected override void OnPause()
        {
            App.BarcodeScanner.CloseBarcodeReader(false);
            base.OnPause();
        }
    }
}

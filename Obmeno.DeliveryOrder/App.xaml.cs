/*
 * Boots the Xamarin.Forms app. The host must assign the static EnterpriseService, CompanyService
 * and BarcodeScanner before it constructs App, because the constructor subscribes to the scanner
 * and hands both services to the framework application. Scans are forwarded on the UI thread to
 * the current page when that page supports barcode reading. The root page is a login or sign-up
 * view, chosen by activation state. The start, sleep and resume lifecycle events pass the
 * persistent Properties dictionary to the shared AppSettings.
 */
using System;
using Obmeno.DeliveryOrder.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Obmeno.DeliveryOrder
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : Application
    {
        public static Fwk.Application.ObmenoApplication ObmenoApp { get; set; }
        public static EnterpriseServiceManager EnterpriseService { get; set; }
        public static CompanyServiceManager CompanyService { get; set; }
        public static BarcodeScannerManager BarcodeScanner { get; set; }
        public static AppSettings AppSettings { get; private set; }

        public App()
        {
            InitializeComponent();
            Device.SetFlags(new string[] { "Shapes_Experimental" });
            // The handler reads MainPage and ObmenoApp only when a scan arrives, so it can be
            // subscribed before either is assigned.
            BarcodeScanner.BarcodeReceived += (sender, args) =>
            {
                Device.InvokeOnMainThreadAsync(() =>
                {
                    try
                    {
                        // Pages that don't implement ISupportBarcodeReader ignore scans. The
                        // scanned text comes from sender, not from args.
                        if (((NavigationPage)MainPage).CurrentPage is Fwk.Presentation.Views.ISupportBarcodeReader barcodeReader)
                        {
                            Fwk.Business.Barcodes.ObmenoBarcode barcode = new Fwk.Business.Barcodes.ObmenoBarcode(sender?.ToString());
                            barcodeReader.BarcodeReceived(barcode);
                        }
                    }
                    catch (Exception ex)
                    {
                        ((NavigationPage)MainPage).CurrentPage.DisplayAlert(ObmenoApp.ProductName, ex.Message, "Ok");
                    }
                });
            };
            ObmenoApp = Fwk.Application.ObmenoApplication.GetInstance(
                new Fwk.Application.ObmenoApplicationCoordinates("MDEORD", "A", "OBMENO Order Manager"),
                EnterpriseService,
                CompanyService);
            AppSettings = AppSettings.GetInstance();
            // Both branches wrap a new OrdersDeliveryModeView; only the entry screen differs.
            if (ObmenoApp.IsActivate)
            {
                MainPage = new NavigationPage(new Fwk.Presentation.Views.LoginView(ObmenoApp, new Views.OrdersDeliveryModeView()));
            }
            else
            {
                MainPage = new NavigationPage(new Fwk.Presentation.Views.SignUpView(ObmenoApp, new Views.OrdersDeliveryModeView()));
            }
        }

        protected override void OnStart()
        {
            AppSettings.OnStart(Properties);
        }

        protected override void OnSleep()
        {
            AppSettings.OnSleep(Properties);
        }

        protected override void OnResume()
        {
            AppSettings.OnResume(Properties);
        }
    }
}

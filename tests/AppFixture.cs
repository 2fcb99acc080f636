using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using CompanyServer;
using Obmeno.DeliveryOrder;
using Obmeno.DeliveryOrder.Droid;
using Obmeno.DeliveryOrder.Models.Customer;
using Obmeno.DeliveryOrder.Services;
using Obmeno.DeliveryOrder.Views.Customer;
using Obmeno.Fwk.Business.Models;
using Obmeno.Fwk.Enumerates;
using Telerik.XamarinForms.DataControls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace Obmeno.Tests
{
    /// <summary>
    /// The tests that start the app: one at a time, as the app is process-wide.
    /// </summary>
    [CollectionDefinition(Name)]
    public class AppCollection
    {
        public const string Name = "App";
    }

    /// <summary>
    /// The app as on the device: the company server stand-in in-process on a free port, the
    /// Application.Properties in a temp file, MainActivity started through the Android host (the
    /// sign-up page, as the device is not activated). GetBehindLicenceCheck passes the licence
    /// check with the test's own activation and enterprise settings and starts the app again (the
    /// login page). Dispose stops both and leaves no activation behind.
    /// </summary>
    public sealed class AppFixture : IDisposable
    {
        public const string CompanyCode = "01";
        public const string WarehouseCode = "01";
        public const string UserCode = "MARIO";
        public const string Password = "mario1";

        private readonly string _propertiesPath = Path.Combine(Path.GetTempPath(), "obmeno-" + Guid.NewGuid().ToString("N") + ".forms");

        private AppFixture()
        {
            Server = new CompanyServerHost();
        }

        public CompanyServerHost Server { get; }

        public AndroidHost Host { get; private set; }

        /// <summary>
        /// The page on screen.
        /// </summary>
        public Page CurrentPage => Host.CurrentPage;

        public static AppFixture Start()
        {
            var fixture = new AppFixture();
            try
            {
                ResetFilters();
                fixture.Server.Start(0);
                AndroidHost.PropertiesPath = fixture._propertiesPath;
                fixture.Host = AndroidHost.Start<MainActivity>();
            }
            catch
            {
                fixture.Dispose();
                throw;
            }
            return fixture;
        }

        /// <summary>
        /// The test's own activation (ObmenoApplication.ActivateApp) with the enterprise settings
        /// the app needs, the company server's address among them; then the app starts again as
        /// on an activated device and shows the login page.
        /// </summary>
        public void GetBehindLicenceCheck()
        {
            App.ObmenoApp.ActivateApp(Guid.NewGuid(), "TEST0001");
            App.ObmenoApp.EnterpriseSettings.Clear();
            App.ObmenoApp.EnterpriseSettings.AddRange(new[]
            {
                "url_company_service|" + Server.BaseUrl + "|string",
                "cod_azienda|" + CompanyCode + "|string",
                "id_workstation|1|int",
                "cod_dep|" + WarehouseCode + "|string",
                "ind_textfilter_mode|S|string",
                "ind_barcode_formats|CODE_128;EAN_13|string",
            }.Select(setting => new EnterpriseSettingModel(setting)));
            Host.Stop();
            Host = AndroidHost.Start<MainActivity>();
        }

        /// <summary>
        /// A new start on the same properties file, as after the process ended: the activity
        /// finishes, the filters that only the old process held are cleared, MainActivity starts again.
        /// </summary>
        public void Restart()
        {
            Host.Stop();
            ResetFilters();
            Host = AndroidHost.Start<MainActivity>();
        }

        /// <summary>
        /// The filter models live as long as the process: each test starts from their defaults.
        /// </summary>
        private static void ResetFilters()
        {
            AppSettings settings = AppSettings.GetInstance();
            settings.CustomerFilterHeaderSettings.ResetFilter();
            settings.CustomerFilterDetailSettings.ResetFilter();
            settings.ItemFilterHeaderSettings.ResetFilter();
            settings.ItemFilterDetailSettings.OrdersFilterModeCode = "A";
            settings.ItemFilterDetailSettings.SortingMode = OrdersSortingModeByCustomerType.ByCustomer;
        }

        /// <summary>
        /// Types the user and password on the login page and presses Entra.
        /// </summary>
        public void Login(string userCode = UserCode, string password = Password)
        {
            Enter("Utente", userCode);
            Enter("Password", password);
            Press("Entra");
        }

        /// <summary>
        /// Past the licence check and the login, taps the order of today's orders of the default
        /// warehouse that the test picks.
        /// </summary>
        public CustomerOrderView OpenOrder(Func<CustomerOrderHeaderModel, bool> order)
        {
            GetBehindLicenceCheck();
            Login();
            Press("Evasione impegni per cliente");
            RadListView orders = Find<RadListView>().Single();
            orders.TapItem(orders.ItemsSource.Cast<CustomerOrderHeaderModel>().Single(order));
            Host.RunUntilIdle();
            return Assert.IsType<CustomerOrderView>(CurrentPage);
        }

        /// <summary>
        /// The elements of the page on screen, depth first.
        /// </summary>
        public IEnumerable<T> Find<T>() where T : Element
        {
            return Descendants(CurrentPage).OfType<T>();
        }

        /// <summary>
        /// The texts of the visible labels on screen.
        /// </summary>
        public IEnumerable<string> Texts()
        {
            return Find<Label>().Where(label => label.IsVisible && !string.IsNullOrEmpty(label.Text)).Select(label => label.Text);
        }

        /// <summary>
        /// Types into the entry that shows the placeholder (a RadEntry's watermark).
        /// </summary>
        public void Enter(string placeholder, string text)
        {
            Find<Entry>().Single(entry => entry.Placeholder == placeholder).Text = text;
            Host.RunUntilIdle();
        }

        public Button Button(string text)
        {
            return Find<Button>().Single(button => button.Text == text);
        }

        /// <summary>
        /// Presses the button (nothing happens while it is disabled) and lets the app work.
        /// </summary>
        public void Press(string text)
        {
            ((IButtonController)Button(text)).SendClicked();
            Host.RunUntilIdle();
        }

        /// <summary>
        /// Scans the barcode with the device's scanner and lets the app work; false when the
        /// reader is closed.
        /// </summary>
        public bool Scan(string barcode)
        {
            bool read = BarcodeScannerDevice.BarcodeScanner.Current.Scan(barcode);
            Host.RunUntilIdle();
            return read;
        }

        /// <summary>
        /// From now on the app's company service fails the named operation as the network does
        /// (the call throws) and hands every other call on to the service it had, which it returns
        /// to be put back.
        /// </summary>
        public static CompanyServiceManager FailCompanyOperation(string operation)
        {
            CompanyServiceManager service = App.CompanyService;
            App.CompanyService = new CompanyServiceManager((ICompanyService)new FailingOperation(service, operation).GetTransparentProxy());
            return service;
        }

        private sealed class FailingOperation : RealProxy
        {
            private readonly ICompanyService _service;
            private readonly string _operation;

            public FailingOperation(ICompanyService service, string operation) : base(typeof(ICompanyService))
            {
                _service = service;
                _operation = operation;
            }

            public override IMessage Invoke(IMessage message)
            {
                var call = (IMethodCallMessage)message;
                if (call.MethodName == _operation)
                {
                    return new ReturnMessage(new WebException("Server non raggiungibile"), call);
                }
                try
                {
                    return new ReturnMessage(call.MethodBase.Invoke(_service, call.Args), null, 0, call.LogicalCallContext, call);
                }
                catch (TargetInvocationException e)
                {
                    return new ReturnMessage(e.InnerException, call);
                }
            }
        }

        private static IEnumerable<Element> Descendants(Element element)
        {
            foreach (Element child in ((IElementController)element).LogicalChildren)
            {
                yield return child;
                foreach (Element descendant in Descendants(child))
                {
                    yield return descendant;
                }
            }
        }

        public void Dispose()
        {
            try
            {
                Host?.Stop();
            }
            finally
            {
                Server.Stop();
                if (App.ObmenoApp != null)
                {
                    App.ObmenoApp.EnterpriseSettings.Clear();
                    App.ObmenoApp.User = new UserModel();
                    App.ObmenoApp.CompanyInfo = new CompanyInfoModel();
                }
                AndroidHost.PropertiesPath = null;
                File.Delete(_propertiesPath);
            }
        }
    }
}

using System;
using System.Linq;
using System.Threading.Tasks;
using Obmeno.DeliveryOrder;
using Obmeno.DeliveryOrder.Services;
using Obmeno.DeliveryOrder.Views;
using Obmeno.Fwk.Business.Services;
using Telerik.XamarinForms.Input;
using Xamarin.Forms;
using Xunit;

namespace Obmeno.Tests
{
    /// <summary>
    /// The delivery menu after the login: warehouses, default warehouse and date, settings page.
    /// </summary>
    [Collection(AppCollection.Name)]
    public class MenuTests
    {
        private static readonly string[] DeviceSettings = { "cod_dep|01|string", "id_workstation|1|int" };

        [Fact]
        public void TheMenuSelectsTheDefaultWarehouseAndTodayAndItsSettingsPageListsTheDeviceSettings()
        {
            using (AppFixture app = AppFixture.Start())
            {
                app.GetBehindLicenceCheck();
                app.Login();

                // cod_dep "01" is the first warehouse: it must show selected, also when the menu
                // comes back on screen and reads the warehouses again.
                RadComboBox warehouses = app.Find<RadComboBox>().Single();
                Assert.Equal(0, warehouses.SelectedIndex);
                Assert.Equal(DateTime.Today, app.Find<RadDatePicker>().Single().Date);
                app.Press("Evasione impegni per cliente");
                app.CurrentPage.Navigation.PopAsync();
                app.Host.RunUntilIdle();
                Assert.IsType<OrdersDeliveryModeView>(app.CurrentPage);
                Assert.Equal(0, app.Find<RadComboBox>().Single().SelectedIndex);

                // Asking whether the settings can open tells no listener to ask again.
                ToolbarItem settings = app.CurrentPage.ToolbarItems.Single(item => item.Text == "...");
                Assert.True(settings.Command.CanExecute(null));

                App.EnterpriseService = new EnterpriseServiceManager(new DeviceSettingsService());
                ((IMenuItemController)settings).Activate();
                app.Host.RunUntilIdle();

                Assert.IsType<OrdersDeliveryModeUserSettingsView>(app.CurrentPage);
                Assert.Equal(string.Join(Environment.NewLine, DeviceSettings) + Environment.NewLine, app.Texts().Single());

                // A settings service that cannot be reached is said, and the page stays empty.
                app.CurrentPage.Navigation.PopAsync();
                app.Host.RunUntilIdle();
                App.EnterpriseService = new EnterpriseServiceManager(new DeviceSettingsService { Unreachable = true });
                ((IMenuItemController)settings).Activate();
                app.Host.RunUntilIdle();
                Assert.Equal("Server non raggiungibile", app.Host.Alerts.Single().Message);
                Assert.Empty(app.Texts());
            }
        }

        /// <summary>
        /// The enterprise service of the test's own device: it gives the global settings of that
        /// device and application only and, like the licence server, activates nothing.
        /// </summary>
        private sealed class DeviceSettingsService : IEnterpriseService
        {
            public string Url { get; set; }

            public bool Unreachable { get; set; }

            public Task<int> ActivateToken(string token) => Task.FromResult(0);

            public Task<Guid> GetDeviceIdByToken(string token) => Task.FromResult(Guid.Empty);

            public Task<string[]> GetGlobalAppSettings(Guid deviceId, string appCode, string appType)
            {
                if (Unreachable)
                {
                    throw new System.Net.WebException("Server non raggiungibile");
                }
                bool ours = deviceId == App.ObmenoApp.DeviceGuid && appCode == "MDEORD" && appType == "A";
                return Task.FromResult(ours ? DeviceSettings : new string[0]);
            }
        }
    }
}

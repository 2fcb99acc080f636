/*
 * Each test starts a fresh app on a device that is not activated, so the sign-up page opens first.
 * The activation tests work on that page with the token field and the Attiva button. The login
 * tests first call GetBehindLicenceCheck to reach LoginView, then log in and check which page
 * follows and what the app now holds.
 */
using System.Linq;
using Obmeno.DeliveryOrder;
using Obmeno.DeliveryOrder.Views;
using Obmeno.Fwk.Presentation.Views;
using Telerik.XamarinForms.Input;
using Xunit;

namespace Obmeno.Tests
{
    /// <summary>
    /// The start through MainActivity on the Android host, with the company server stand-in: the
    /// device activation, and the login behind the licence check.
    /// </summary>
    [Collection(AppCollection.Name)]
    public class StartTests
    {
        [Fact]
        public void StartShowsTheSignUpPageOnADeviceNotActivated()
        {
            using (AppFixture app = AppFixture.Start())
            {
                Assert.IsType<SignUpView>(app.CurrentPage);
                Assert.False(App.ObmenoApp.IsActivate);
            }
        }

        [Fact]
        public void ActivationWithAnEightCharacterTokenIsRefusedWithItsMessage()
        {
            using (AppFixture app = AppFixture.Start())
            {
                // Eight characters are enough to enable Attiva; seven are not, as the next test
                // shows.
                app.Enter("Token", "AB12CD34");
                Assert.True(app.Button("Attiva").IsEnabled);

                app.Press("Attiva");

                // A refused token leaves the app on the sign-up page, shows the refusal text and
                // keeps the device not activated.
                Assert.IsType<SignUpView>(app.CurrentPage);
                Assert.Contains("ATTIVAZIONE NON RIUSCITA TOKEN NON VALIDO", app.Texts());
                Assert.False(App.ObmenoApp.IsActivate);
            }
        }

        [Fact]
        public void ASevenCharacterTokenLeavesActivateDisabled()
        {
            using (AppFixture app = AppFixture.Start())
            {
                app.Enter("Token", "AB12CD3");

                Assert.False(app.Button("Attiva").IsEnabled);
            }
        }

        [Fact]
        public void AGoodLoginReachesTheDeliveryMenu()
        {
            using (AppFixture app = AppFixture.Start())
            {
                app.GetBehindLicenceCheck();
                Assert.IsType<LoginView>(app.CurrentPage);

                app.Login(AppFixture.UserCode, AppFixture.Password);

                Assert.IsType<OrdersDeliveryModeView>(app.CurrentPage);
                Assert.Equal(AppFixture.UserCode, App.ObmenoApp.UserCode);
                // The login also loads the company info, here with three decimals for quantities.
                Assert.Equal(3, App.ObmenoApp.CompanyInfo.QuantityNumberOfDecimal);
                // The menu reads the company's warehouses from the company server.
                RadComboBox warehouses = app.Find<RadComboBox>().Single();
                // The warehouses appear by name, in the order the company server gives them.
                Assert.Equal(new[] { "Magazzino centrale", "Deposito nord" }, warehouses.Items);
            }
        }

        [Fact]
        public void AWrongPasswordShowsTheErrorText()
        {
            using (AppFixture app = AppFixture.Start())
            {
                app.GetBehindLicenceCheck();

                app.Login(AppFixture.UserCode, "wrong");

                // A wrong password keeps the login page and shows its error text.
                Assert.IsType<LoginView>(app.CurrentPage);
                Assert.Contains("UTENTE O PASSWORD NON VALIDI", app.Texts());
            }
        }
    }
}

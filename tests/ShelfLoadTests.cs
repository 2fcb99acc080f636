/*
 * Drives the shelf-load page through AppFixture: each test logs in, opens the page from the menu,
 * fills the shelf and goods barcodes, confirms with the page's single toolbar item, then checks
 * the one alert and what the two entries still hold. Barcodes reads both entries by their
 * placeholders, shelf first, so a result compares as a two-element array.
 */
using System.Linq;
using Obmeno.DeliveryOrder.Views.ShelfManager;
using Telerik.XamarinForms.DataControls;
using Xamarin.Forms;
using Xunit;

namespace Obmeno.Tests
{
    /// <summary>
    /// Shelf load (menu, Carica scaffale): the shelf's barcode, then the goods', then confirm.
    /// </summary>
    [Collection(AppCollection.Name)]
    public class ShelfLoadTests
    {
        private const string Shelf = "Digita qui il codice a barre dello scaffale...";
        private const string Goods = "Digita qui il codice a barre delle merce...";

        [Fact]
        public void TheShelfThenTheGoodsConfirmedLoadTheShelfAndClearBoth()
        {
            using (AppFixture app = AppFixture.Start())
            {
                OpenShelfLoad(app);
                app.Scan("SCAFFALE02");
                app.Scan("C0000000000000001001");
                // A second goods scan does not replace the first: the goods entry still shows the
                // barcode scanned before it.
                app.Scan("C0000000000000002001");
                Assert.Equal(new[] { "SCAFFALE02", "C0000000000000001001" }, Barcodes(app));

                Confirm(app);

                Assert.Equal("Shelf loaded successfully.", app.Host.Alerts.Single().Message);
                // Both entries are cleared after a load that succeeds.
                Assert.Equal(new[] { "", "" }, Barcodes(app));
                // The goods' item is now on that shelf.
                ItemOrdersTests.Back(app);
                // The item list reads the shelf the load just assigned, so the load's effect is
                // visible outside this page.
                app.Press("Evasione impegni per articolo");
                Assert.Equal("SCAFFALE02", ItemOrdersTests.Item(app.Find<RadListView>().Single(), "A001").ShelfBarcode);
            }
        }

        [Fact]
        public void ARefusedLoadShowsTheReasonsAndKeepsBothBarcodes()
        {
            using (AppFixture app = AppFixture.Start())
            {
                OpenShelfLoad(app);
                app.Scan("SCAFFALE09");
                // The goods barcode is typed rather than scanned, so a refused value still reaches
                // the goods entry.
                app.Enter(Goods, "X123");

                Confirm(app);

                // Each refused barcode gives one reason, shelf first, joined by a comma after the
                // fixed prefix.
                Assert.Equal("Failed to load shelf. Reasons: Scaffale non trovato: SCAFFALE09, Codice a barre non valido per il sistema OBMENO: X123",
                    app.Host.Alerts.Single().Message);
                Assert.Equal(new[] { "SCAFFALE09", "X123" }, Barcodes(app));
            }
        }

        private static void OpenShelfLoad(AppFixture app)
        {
            app.GetBehindLicenceCheck();
            app.Login();
            app.Press("Carica scaffale");
            Assert.IsType<ShelfLoadView>(app.CurrentPage);
        }

        private static string[] Barcodes(AppFixture app)
        {
            // Null text counts as "", so entries that are cleared and entries never filled both
            // compare as empty.
            return new[] { Shelf, Goods }.Select(placeholder => app.Find<Entry>().Single(entry => entry.Placeholder == placeholder).Text ?? "").ToArray();
        }

        private static void Confirm(AppFixture app)
        {
            ((IMenuItemController)app.CurrentPage.ToolbarItems.Single()).Activate();
            // Runs the load and its alert to completion before any assertion reads them.
            app.Host.RunUntilIdle();
        }
    }
}

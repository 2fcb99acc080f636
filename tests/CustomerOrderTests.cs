/*
 * Drives a customer order's page end to end through AppFixture. Each test starts the app, opens
 * one of today's orders by number, then scans, presses toolbar items or feeds camera frames. It
 * checks both the rows the page's view model holds and what the company server has recorded. The
 * helpers below read rows off CustomerOrderView.ViewModel, ask App.CompanyService for recorded
 * quantities, activate toolbar items and pick combo box entries on the filters page. Every helper
 * that acts ends with Host.RunUntilIdle, so the app's asynchronous work is done before the asserts
 * read state.
 */
using System.Collections.Generic;
using System.Linq;
using Obmeno.DeliveryOrder;
using Obmeno.DeliveryOrder.Models.Customer;
using Obmeno.DeliveryOrder.Views;
using Obmeno.DeliveryOrder.Views.Customer;
using Telerik.XamarinForms.DataControls;
using Telerik.XamarinForms.Input;
using Xamarin.Forms;
using Xunit;
using ZXing;
using ZXing.Common;
using ZXing.Net.Mobile.Forms;

namespace Obmeno.Tests
{
    /// <summary>
    /// A customer order's page (jobs 3 and 4): its rows, scans into them with the order's
    /// availability check, the rows' filters page, reset and filter-mode toggle, and the camera
    /// barcode page.
    /// </summary>
    [Collection(AppCollection.Name)]
    public class CustomerOrderTests
    {
        /// <summary>
        /// One barcode scanned twice in the blocking test: the first scan is accepted and the
        /// second is refused for lack of quantity, so both scans must use the same code.
        /// </summary>
        private const string NotInStockAfterUse = "C0000000000000001002";

        [Fact]
        public void AScanDeliversIntoTheMatchingRowAndMovesItsGauge()
        {
            using (AppFixture app = AppFixture.Start())
            {
                // Order 101 lists its rows by item code, and A003 already holds 1 before any scan.
                CustomerOrderView view = OpenOrder(app, 101);
                Assert.Contains("Bar Centrale", app.Texts());
                Assert.Equal("A001,A002,A003", Codes(view));
                Assert.Equal(1m, Row(view, "A003").DeliveryQuantity);

                // The scan records 2.5 on A001. Row reads the page's row, while Delivered asks the
                // server, so the two asserts show they agree. The gauge reads level 25 in dark
                // green.
                app.Scan("C0000000000000001001");

                CustomerOrderDetailModel row = Row(view, "A001");
                Assert.Equal(2.5m, row.DeliveryQuantity);
                Assert.Equal(25m, row.DeliveryLevel);
                Assert.Equal(Color.DarkGreen, row.DeliveryColor);
                Assert.Equal(2.5m, Delivered(view, "A001"));
                Assert.Empty(app.Host.Alerts);

                // With no availability check too, a barcode not Obmeno's is refused before the server.
                app.Scan("8001234567890");
                // Single also proves that the accepted scan raised no alert.
                Assert.Equal("Codice a barre non valido per il sistema OBMENO", app.Host.Alerts.Single().Message);
            }
        }

        [Fact]
        public void ABarcodeNotObmenosOrOfNoRowDeliversNothingAndSaysWhy()
        {
            using (AppFixture app = AppFixture.Start())
            {
                // Order 102 has rows for A001 and A004; otherwise Delivered's Single would throw.
                CustomerOrderView view = OpenOrder(app, 102);

                // The two scans raise their alerts in this order: the first for a barcode the app
                // rejects outright, the second naming the item that the order lacks.
                app.Scan("8001234567890");
                app.Scan("C0000000000000005001");

                Assert.Equal(new[] { "Codice a barre non valido per il sistema OBMENO", "L'articolo A005 del codice a barre non è presente nell'ordine." },
                    app.Host.Alerts.Select(alert => alert.Message));
                // Neither the page's rows nor the server's rows for A001 and A004 moved.
                Assert.All(view.ViewModel.Details, row => Assert.Equal(0m, row.DeliveryQuantity));
                Assert.Equal(0m, Delivered(view, "A001") + Delivered(view, "A004"));
            }
        }

        [Fact]
        public void AScanIntoARowHiddenByTheSearchTextUpdatesThatRow()
        {
            using (AppFixture app = AppFixture.Start())
            {
                // Shelf order is combo box 5 on the filters page. The search text "prosc" then
                // leaves only A002 shown.
                CustomerOrderView view = OpenOrder(app, 103);
                Filter(app, (5, "Ordine scaffale"));
                app.Enter("filtra articoli...", "prosc");
                Assert.Equal("A002", Codes(view));

                // In shelf order the scan rereads the rows: the search text still applies.
                app.Scan("C0000000000000004001");
                Assert.Equal("A002", Codes(view));
                // The search text is cleared here because Details holds only the rows shown, so
                // Row would not find the hidden A004 otherwise.
                app.Enter("filtra articoli...", "");

                Assert.Empty(app.Host.Alerts);
                // The scan reached the hidden row and recorded 8 there without any alert.
                Assert.Equal(8m, Row(view, "A004").DeliveryQuantity);
            }
        }

        [Fact]
        public void TheBlockingCheckRefusesABarcodeWithNothingLeftAndRecordsNothing()
        {
            using (AppFixture app = AppFixture.Start())
            {
                CustomerOrderView view = OpenOrder(app, 102);
                app.Scan(NotInStockAfterUse);
                // The first scan passes the check and records 2.5.
                Assert.Equal(2.5m, Row(view, "A001").DeliveryQuantity);

                app.Scan(NotInStockAfterUse);

                var alert = app.Host.Alerts.Single();
                Assert.Equal("Quantità disponibile non sufficiente.", alert.Message);
                // A null Accept means a plain alert with no question, unlike the non-blocking
                // check.
                Assert.Null(alert.Accept);
                Assert.Equal(2.5m, Row(view, "A001").DeliveryQuantity);
                // The server still holds 2.5, so the refused scan recorded nothing.
                Assert.Equal(2.5m, Delivered(view, "A001"));

                // A failed availability lookup records nothing either.
                AppFixture.FailCompanyOperation("GetAvailableQuantityDeliveryByBarcode");
                // From here the availability lookup throws a WebException. The service that
                // FailCompanyOperation returns is not put back within this test.
                app.Scan("C0000000000000004001");
                // The proxy's exception message is what the user sees.
                Assert.Equal("Server non raggiungibile", app.Host.Alerts.Last().Message);
                Assert.Equal(0m, Delivered(view, "A004"));
            }
        }

        [Fact]
        public void TheNonBlockingCheckAsksAndRecordsOnlyOnYes()
        {
            using (AppFixture app = AppFixture.Start())
            {
                CustomerOrderView view = OpenOrder(app, 103);
                // The first two scans raise no alert: Count is 2 at the end, and both alerts come
                // from the two answered scans.
                app.Scan("P0000000000000003002");
                app.Scan("P0000000000000003002");
                Assert.Equal(120m, Row(view, "A003").DeliveryQuantity);

                // The third scan asks the question, is answered No and records nothing, so the
                // server stays at 120.
                app.Host.AnswerNextAlerts(false);
                app.Scan("P0000000000000003002");
                Assert.Equal(120m, Delivered(view, "A003"));

                // Answered Yes, the fourth scan records. That raises A003 from 120 to 180, so one
                // scan adds 60.
                app.Host.AnswerNextAlerts(true);
                app.Scan("P0000000000000003002");

                Assert.All(app.Host.Alerts, alert => Assert.Equal(("Quantità disponibile non sufficiente. Vuoi proseguire?", "Si", "No"), (alert.Message, alert.Accept, alert.Cancel)));
                Assert.Equal(2, app.Host.Alerts.Count());
                Assert.Equal(180m, Row(view, "A003").DeliveryQuantity);
                Assert.Equal(180m, Delivered(view, "A003"));

                // A barcode not Obmeno's is refused, not offered as a quantity warning.
                app.Scan("8001234567890");
                // The alert for the rejected barcode has no Accept button.
                Assert.Equal(("Codice a barre non valido per il sistema OBMENO", (string)null), (app.Host.Alerts.Last().Message, app.Host.Alerts.Last().Accept));
            }
        }

        [Fact]
        public void TheFiltersPageFiltersAndSortsTheRowsOnConfirmAndResetShowsThemAll()
        {
            using (AppFixture app = AppFixture.Start())
            {
                // Order 103. The scan records 8 on A004, which is checked again after the reset.
                CustomerOrderView view = OpenOrder(app, 103);
                app.Scan("C0000000000000004001");

                // Each Filter call changes only the combo boxes it names, so sorting by
                // description (combo 5) holds for every step until the reset.
                Filter(app, (5, "Descrizione articolo"));
                Assert.Equal("A003,A004,A002", Codes(view));
                Filter(app, (3, "Linea premium"));
                Assert.Equal("A004,A002", Codes(view));
                // Setting combo 3 back to TUTTE drops the line filter, and combo 4 then picks
                // Freschi.
                Filter(app, (3, "TUTTE"), (4, "Freschi"));
                Assert.Equal("A002", Codes(view));
                Filter(app, (4, "TUTTI"), (1, "Latticini"));
                Assert.Equal("A004", Codes(view));
                // Adding the filter on combo 2 on top of Latticini leaves no rows, so Codes
                // returns "".
                Filter(app, (2, "Mozzarelle"));
                Assert.Equal("", Codes(view));
                // Combo 0 alone, set to Solo da evadere, still sorted by description, leaves A003
                // and A002.
                Filter(app, (1, "TUTTI"), (0, "Solo da evadere"));
                Assert.Equal("A003,A002", Codes(view));
                // The FM icon shows the filter mode. The Filtri icon shows that the filters differ
                // from their defaults.
                Assert.Equal("filtermode_delivering.png", Icon(app, "FM"));
                Assert.Equal("sortfilter_active.png", Icon(app, "Filtri"));

                Tool(app, "Reset filtri");

                // Reset brings back item code order and all rows, and keeps the recorded quantity.
                Assert.Equal("A002,A003,A004", Codes(view));
                Assert.Equal("filtermode_all.png", Icon(app, "FM"));
                Assert.Equal("sortfilter_default.png", Icon(app, "Filtri"));
                Assert.Equal(8m, Row(view, "A004").DeliveryQuantity);

                // A stored line that the list no longer holds is confirmed as all lines.
                App.AppSettings.CustomerFilterDetailSettings.ProductLineCode = "ZZ";
                // With no choices, Filter only opens the page and presses Conferma.
                Filter(app);
                // Confirming goes back to the order page, even with the unknown stored line.
                Assert.Same(view, app.CurrentPage);
                Assert.Equal("A002,A003,A004", Codes(view));
            }
        }

        [Fact]
        public void TheFilterModeToggleShowsAllThenDeliveredThenToDeliverThenShelfRows()
        {
            using (AppFixture app = AppFixture.Start())
            {
                CustomerOrderView view = OpenOrder(app, 103);
                // A004 gets a delivered quantity, so the delivered and to-deliver modes split the
                // three rows.
                app.Scan("C0000000000000004001");

                var shown = new List<string>();
                for (int press = 0; press < 4; press++)
                {
                    Tool(app, "FM");
                    shown.Add(Icon(app, "FM") + " " + Codes(view));
                }

                // Four presses run through the whole cycle, and the fourth returns to the all mode
                // of the start.
                Assert.Equal(new[] { "filtermode_delivered.png A004", "filtermode_delivering.png A002,A003", "filtermode_shelf.png A003", "filtermode_all.png A002,A003,A004" }, shown);
            }
        }

        [Fact]
        public void ACameraBarcodeConfirmedIsProcessedLikeAScanAndCancelChangesNothing()
        {
            using (AppFixture app = AppFixture.Start())
            {
                CustomerOrderView view = OpenOrder(app, 101);

                // The toolbar item opens the barcode page. Conferma stays disabled until a frame
                // is read.
                Tool(app, "Codice a barre");
                Assert.IsType<EntryBarcodePage>(app.CurrentPage);
                Assert.False(app.Button("Conferma").IsEnabled);
                // The decoded text appears as a label. Conferma then records 2.5 on A001, as the
                // scan in the first test did.
                Camera(app, BarcodeFormat.CODE_128, "C0000000000000001001");
                Assert.Contains("C0000000000000001001", app.Texts());
                app.Press("Conferma");

                Assert.Same(view, app.CurrentPage);
                Assert.Equal(2.5m, Row(view, "A001").DeliveryQuantity);
                Assert.Equal(2.5m, Delivered(view, "A001"));

                Tool(app, "Codice a barre");
                // This EAN_13 frame is decoded, since Camera asserts a result, but it leaves
                // Conferma disabled.
                Camera(app, BarcodeFormat.EAN_13, "4006381333931");
                Assert.False(app.Button("Conferma").IsEnabled);
                Camera(app, BarcodeFormat.CODE_128, "C0000000000000002001");
                Assert.True(app.Button("Conferma").IsEnabled);
                // Annulla goes back with nothing recorded and no alert.
                app.Press("Annulla");

                Assert.Same(view, app.CurrentPage);
                Assert.Equal(0m, Row(view, "A002").DeliveryQuantity);
                Assert.Equal(0m, Delivered(view, "A002"));
                Assert.Empty(app.Host.Alerts);
            }
        }

        private static CustomerOrderView OpenOrder(AppFixture app, int number)
        {
            // Single inside AppFixture.OpenOrder throws unless exactly one of today's orders has
            // the number.
            return app.OpenOrder(order => order.Number == number);
        }

        private static CustomerOrderDetailModel Row(CustomerOrderView view, string itemCode)
        {
            // Details holds only the rows the current filters and search text show, so a hidden
            // item makes Single throw.
            return view.ViewModel.Details.Single(row => row.WarehouseItemCode == itemCode);
        }

        private static string Codes(CustomerOrderView view)
        {
            // Codes lists the shown rows in shown order; it returns an empty string when none are
            // shown.
            return string.Join(",", view.ViewModel.Details.Select(row => row.WarehouseItemCode));
        }

        /// <summary>
        /// What the company server has recorded on the order's row of the item.
        /// </summary>
        private static decimal Delivered(CustomerOrderView view, string itemCode)
        {
            CustomerOrderHeaderModel header = view.ViewModel.Header;
            // This blocks on the async call with Result and goes through whichever service App
            // holds. After FailCompanyOperation that is the proxy, which passes this operation on.
            return App.CompanyService.GetOrderDetailsByCustomerAsync(header.DeliveryGuid, header.OrderGuid).Result
                .Single(row => row.WarehouseItemCode == itemCode).DeliveryQuantity;
        }

        private static void Tool(AppFixture app, string text)
        {
            ((IMenuItemController)app.CurrentPage.ToolbarItems.Single(item => item.Text == text)).Activate();
            app.Host.RunUntilIdle();
        }

        private static string Icon(AppFixture app, string text)
        {
            // The cast assumes a file icon; File is the image's file name.
            return ((FileImageSource)app.CurrentPage.ToolbarItems.Single(item => item.Text == text).IconImageSource).File;
        }

        /// <summary>
        /// Opens the filters page, chooses each (combo box, entry) in turn and confirms.
        /// </summary>
        private static void Filter(AppFixture app, params (int Combo, string Entry)[] choices)
        {
            Tool(app, "Filtri");
            Assert.IsType<CustomerOrderSettingsView>(app.CurrentPage);
            foreach (var choice in choices)
            {
                // The index counts the page's combo boxes in depth-first order.
                RadComboBox combo = app.Find<RadComboBox>().ElementAt(choice.Combo);
                // This picks the entry by its text, taking its place in Items.
                combo.SelectedIndex = combo.Items.IndexOf(choice.Entry);
                app.Host.RunUntilIdle();
            }
            // Conferma applies the choices and leaves the filters page.
            Tool(app, "Conferma");
        }

        /// <summary>
        /// Shows the camera of the barcode page a frame with the barcode.
        /// </summary>
        private static void Camera(AppFixture app, BarcodeFormat format, string text)
        {
            // BarcodeWriterPixelData renders a 480 by 120 image with a 10 pixel margin.
            var writer = new BarcodeWriterPixelData { Format = format, Options = new EncodingOptions { Width = 480, Height = 120, Margin = 10 } };
            var frame = writer.Write(text);
            // ProcessFrame returns null while the scanner is off, while analysis is paused or when
            // nothing is found. The assert therefore proves that the page's scanner was on and
            // read the code, which reaches the page through OnScanResult.
            Assert.NotNull(app.Find<ZXingScannerView>().Single().ProcessFrame(frame.Pixels, frame.Width, frame.Height, RGBLuminanceSource.BitmapFormat.BGRA32));
            app.Host.RunUntilIdle();
        }
    }
}

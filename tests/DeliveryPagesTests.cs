/*
 * Starts the app for each test, opens one customer's order of the day and drives the three
 * delivery pages of an order row: a tap opens the scan page (ItemDeliveryMode1View), a right swipe
 * opens the quantity page (ItemDeliveryMode2View) with its parcel, piece and net inputs, and a
 * left swipe opens the list of delivered rows (OrderDeliveryRowsView). The order, row and button
 * helpers at the end find controls on the current page through AppFixture. Each UI action is
 * followed by app.Host.RunUntilIdle so that the work it starts finishes before anything is
 * asserted. Most tests end by going back and checking that the order row's DeliveryQuantity took
 * up the delivery.
 */
using System.Collections.Generic;
using System.Linq;
using Obmeno.DeliveryOrder;
using Obmeno.DeliveryOrder.Models;
using Obmeno.DeliveryOrder.Models.Customer;
using Obmeno.DeliveryOrder.Views;
using Obmeno.DeliveryOrder.Views.Customer;
using Telerik.XamarinForms.DataControls;
using Telerik.XamarinForms.Input;
using Xamarin.Forms;
using Xunit;

namespace Obmeno.Tests
{
    /// <summary>
    /// The delivery pages of one row of a customer order (menu, Evasione impegni per cliente, an
    /// order): the tap delivers into the row by scan, one swipe by quantity, the other lists the
    /// row's delivered rows.
    /// </summary>
    [Collection(AppCollection.Name)]
    public class DeliveryPagesTests
    {
        [Fact]
        public void ATappedRowTakesTheScannedGoodsAndTheOrderPageShowsThem()
        {
            using (AppFixture app = AppFixture.Start())
            {
                RadListView rows = OpenOrder(app, "Bar Centrale");
                rows.TapItem(Row(rows, "A001"));
                // The tap only starts navigation; running until idle lets the delivery page become
                // CurrentPage before its type is checked.
                app.Host.RunUntilIdle();
                Assert.IsType<ItemDeliveryMode1View>(app.CurrentPage);
                // Nothing has yet been delivered into the row, so the page shows 0.000.
                Assert.Contains("0.000", app.Texts());

                app.Scan("C0000000000000001001");

                Assert.Empty(app.Host.Alerts);
                Assert.Contains("2.500", app.Texts());
                Assert.Contains("-7.500", app.Texts());
                // Only the start of the delivered line is fixed; whatever follows "SCAD. " is not
                // checked.
                Assert.Contains(app.Texts(), text => text.StartsWith("L1001P11 | SCAD. "));
                Back(app);
                // Row looks the item up again in the order list, so this reads the row the order
                // page shows after the pop.
                Assert.Equal(2.5m, Row(rows, "A001").DeliveryQuantity);
            }
        }

        [Fact]
        public void OnATappedRowOfABlockingOrderAScanWithNoStockLeftOrOfNoOrderRowRecordsNothingAndSaysWhy()
        {
            using (AppFixture app = AppFixture.Start())
            {
                // On this customer's order the page blocks what the stock cannot cover.
                RadListView rows = OpenOrder(app, "Ristorante Da Gino");
                rows.TapItem(Row(rows, "A001"));
                app.Host.RunUntilIdle();
                // The first scan of this barcode is recorded and the row shows 2.500.
                app.Scan("C0000000000000001002");
                Assert.Contains("2.500", app.Texts());

                // The repeated barcode fails for stock; the other barcode fails twice, once
                // because its item is not in the order and once because the row cannot be added.
                app.Scan("C0000000000000001002");
                app.Scan("C0000000000000005001");

                // Assert.Equal on the messages checks their order as well, so the two alerts of
                // the last scan must follow the stock alert, in the order shown.
                Assert.Equal(new[]
                {
                    "Quantità disponibile non sufficiente.",
                    "L'articolo A005 del codice a barre non è presente nell'ordine.",
                    "Non è stato possibile aggiungere la riga, riga fuori ordine.",
                }, app.Host.Alerts.Select(alert => alert.Message));
                // None of the failed scans changed the 2.500 already recorded.
                Assert.Contains("2.500", app.Texts());
                Back(app);
                Assert.Equal(2.5m, Row(rows, "A001").DeliveryQuantity);
            }
        }

        [Fact]
        public void ASwipedRowShowsTheScannedItemAndAddsTheQuantitiesEntered()
        {
            using (AppFixture app = AppFixture.Start())
            {
                RadListView rows = OpenOrder(app, "Bar Centrale");
                // A positive offset opens the quantity page; the negative one in the last test
                // opens the delivered rows instead.
                rows.SwipeItem(Row(rows, "A003"), 70);
                app.Host.RunUntilIdle();
                Assert.IsType<ItemDeliveryMode2View>(app.CurrentPage);
                // The add is disabled until a scan chooses what to add.
                Assert.False(AddRow(app).IsEnabled);

                app.Scan("C0000000000000003001");
                Assert.Contains("GIACENZA", app.Texts());
                Assert.Contains("79", app.Texts());
                Assert.Contains(" per collo | 9.00", app.Texts());
                // By the parcel's average: 6 pieces and 9 kg a parcel.
                Increase(app, 0, 2);
                Assert.Equal(new double?[] { 2, 12, 18 }, app.Find<RadNumericInput>().Select(input => input.Value));
                ((IMenuItemController)AddRow(app)).Activate();
                app.Host.RunUntilIdle();

                Assert.Empty(app.Host.Alerts);
                // The two parcels are recorded as 3.000 delivered.
                Assert.Contains("3.000", app.Texts());
                // A successful add clears the inputs for the next entry.
                Assert.Equal(new double?[] { 0, 0, 0 }, app.Find<RadNumericInput>().Select(input => input.Value));
                Back(app);
                Assert.Equal(3m, Row(rows, "A003").DeliveryQuantity);
            }
        }

        [Fact]
        public void OnTheQuantityPageAnAddThatFailsKeepsWhatWasEnteredToAddAgain()
        {
            using (AppFixture app = AppFixture.Start())
            {
                RadListView rows = OpenOrder(app, "Bar Centrale");
                rows.SwipeItem(Row(rows, "A003"), 70);
                app.Host.RunUntilIdle();
                app.Scan("C0000000000000003001");
                Increase(app, 0, 2);
                // The add fails; then the network is back.
                var service = AppFixture.FailCompanyOperation("AddDeliveryOrderRowByQuantity");

                ((IMenuItemController)AddRow(app)).Activate();
                app.Host.RunUntilIdle();
                // The failed add leaves 2, 12 and 18 in place, so the retry sends the same
                // quantities.
                Assert.Equal(new double?[] { 2, 12, 18 }, app.Find<RadNumericInput>().Select(input => input.Value));
                App.CompanyService = service;
                ((IMenuItemController)AddRow(app)).Activate();
                app.Host.RunUntilIdle();

                // Exactly one alert: the one from the failed add; the retry raises none.
                Assert.Single(app.Host.Alerts);
                Assert.Contains("3.000", app.Texts());
                Back(app);
                Assert.Equal(3m, Row(rows, "A003").DeliveryQuantity);
            }
        }

        [Fact]
        public void OnTheQuantityPageNetConvertsByTheItemsUnitsAndPiecesByTheAverageWeight()
        {
            using (AppFixture app = AppFixture.Start())
            {
                RadListView rows = OpenOrder(app, "Bar Centrale");
                rows.SwipeItem(Row(rows, "A001"), 70);
                app.Host.RunUntilIdle();

                // No average weight: the net converts to pieces of 0.25 kg and parcels of 2.5 kg.
                app.Scan("C0000000000000001001");
                // Thirteen net presses give 1.3, so each press adds 0.1; 1.3 / 0.25 = 5.2 shows as
                // 5 pieces and 1.3 / 2.5 = 0.52 as 1 parcel, both rounded to the nearest whole.
                Increase(app, 2, 13);
                Assert.Equal(new double?[] { 1, 5, 1.3 }, app.Find<RadNumericInput>().Select(input => input.Value));

                // Average weight per piece, 8 kg.
                app.Scan("C0000000000000002001");
                Assert.Contains(" per pezzo | 8.00", app.Texts());
                Increase(app, 1, 2);
                // With 8 kg a piece, 2 pieces give 2 × 8 = 16 kg of net.
                Assert.Equal(new double?[] { 0, 2, 16 }, app.Find<RadNumericInput>().Select(input => input.Value));
                // Under a per-piece average the net follows the pieces and cannot be typed.
                Assert.False(app.Find<RadNumericInput>().Last().IsEnabled);
            }
        }

        [Fact]
        public void OnTheQuantityPageOfABlockingOrderMoreThanTheStockIsNotAdded()
        {
            using (AppFixture app = AppFixture.Start())
            {
                RadListView rows = OpenOrder(app, "Ristorante Da Gino");
                rows.SwipeItem(Row(rows, "A001"), 70);
                app.Host.RunUntilIdle();
                app.Scan("C0000000000000001002");
                // The presses go to the net, then the pieces, then the parcels.
                Increase(app, 2, 1);
                Increase(app, 1, 1);
                Increase(app, 0, 2);

                ((IMenuItemController)AddRow(app)).Activate();
                app.Host.RunUntilIdle();

                // Single requires this to be the only alert raised.
                Assert.Equal("Quantità disponibile non sufficiente.", app.Host.Alerts.Single().Message);
                // The refused add records nothing, so the page and the order row stay at zero.
                Assert.Contains("0.000", app.Texts());
                Back(app);
                Assert.Equal(0m, Row(rows, "A001").DeliveryQuantity);
            }
        }

        [Fact]
        public void TheOtherSwipeListsTheRowsDeliveredWithTotalsAndDeletesOneOnlyWhenConfirmed()
        {
            using (AppFixture app = AppFixture.Start())
            {
                RadListView rows = OpenOrder(app, "Bar Centrale");
                // A scan on the order page itself delivers before the delivered rows are opened.
                app.Scan("C0000000000000003001");
                rows.SwipeItem(Row(rows, "A003"), -70);
                app.Host.RunUntilIdle();
                Assert.IsType<OrderDeliveryRowsView>(app.CurrentPage);
                // The header reads row count, then totals; it is read again after each swipe to
                // see whether a deletion happened.
                Assert.Contains("RIGHE 2 | TOT. 12 | 2 | 2.0", app.Texts());
                RadListView delivered = app.Find<RadListView>().Single();
                List<OrderDeliverdRowModel> list = delivered.ItemsSource.Cast<OrderDeliverdRowModel>().ToList();
                // The list shows the higher row number first, so list[0] is row 002.
                Assert.Equal(new[] { "002 | Acqua minerale naturale 1,5 l x 6", "001 | Acqua minerale naturale 1,5 l x 6" },
                    list.Select(row => row.DeliveryWarehouseItemDescriptionWithRowNumber));

                // The refusal is set before the swipe so that the confirmation it raises gets
                // "no".
                app.Host.AnswerNextAlerts(false);
                // The refused swipe leaves the header as it was; the second swipe on the same row,
                // still list[0], goes through.
                delivered.SwipeItem(list[0], -100);
                app.Host.RunUntilIdle();
                Assert.Contains("RIGHE 2 | TOT. 12 | 2 | 2.0", app.Texts());
                delivered.SwipeItem(list[0], -100);
                app.Host.RunUntilIdle();

                Assert.Equal("Confermi la cancellazione?", app.Host.Alerts.Last().Message);
                // The header drops to one row, and the remaining row is number 1.
                Assert.Contains("RIGHE 1 | TOT. 6 | 1 | 1.0", app.Texts());
                Assert.Equal(1, delivered.ItemsSource.Cast<OrderDeliverdRowModel>().Single().RowNumber);
                Back(app);
                // The order row falls from its delivered total to the 1 of the row left.
                Assert.Equal(1m, Row(rows, "A003").DeliveryQuantity);
            }
        }

        /// <summary>
        /// Logs in and opens the customer's order of today; its rows list.
        /// </summary>
        private static RadListView OpenOrder(AppFixture app, string customer)
        {
            app.OpenOrder(order => order.Customer == customer);
            // Single expects the order page to hold exactly one list, its rows.
            return app.Find<RadListView>().Single();
        }

        private static CustomerOrderDetailModel Row(RadListView rows, string itemCode)
        {
            // Single throws when the code is missing or appears twice, so each item code must
            // occur once in an order.
            return rows.ItemsSource.Cast<CustomerOrderDetailModel>().Single(row => row.WarehouseItemCode == itemCode);
        }

        private static ToolbarItem AddRow(AppFixture app)
        {
            // The button is found by its shown text, so renaming it breaks every test that adds.
            return app.CurrentPage.ToolbarItems.Single(item => item.Text == "Aggiungi riga");
        }

        /// <summary>
        /// Presses the plus button of the quantity page's input (0 parcels, 1 pieces, 2 net).
        /// </summary>
        private static void Increase(AppFixture app, int input, int times)
        {
            // The plus buttons share one AutomationId and are told apart only by their order on
            // the page: parcels, pieces, net.
            Button plus = app.Find<Button>().Where(button => button.AutomationId == "NumericIncreaseButton").ElementAt(input);
            for (int i = 0; i < times; i++)
            {
                ((IButtonController)plus).SendClicked();
                // Idling after each press lets the other two inputs be recalculated before the
                // next press.
                app.Host.RunUntilIdle();
            }
        }

        private static void Back(AppFixture app)
        {
            // PopAsync is not awaited; running until idle lets the previous page return before it
            // is read.
            app.CurrentPage.Navigation.PopAsync();
            app.Host.RunUntilIdle();
        }
    }
}

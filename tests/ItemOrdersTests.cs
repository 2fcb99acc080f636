/*
 * Drives orders by item from the main menu: the items of the day, the settings page that filters
 * and sorts them, the orders of a tapped item, scans into those orders, and the delivery pages its
 * swipes open. Each test starts its own app; OpenItems passes the licence check, logs in and opens
 * the items list, and OpenOrders taps an item to reach its orders. Filter choices are kept in
 * App.AppSettings.ItemFilterHeaderSettings, so the tests read or set that object as well as the
 * list. Some tests break a company operation or stop and restart app.Server to see how pages and
 * scans behave without the server.
 */
using System.Linq;
using Obmeno.DeliveryOrder;
using Obmeno.DeliveryOrder.Models;
using Obmeno.DeliveryOrder.Models.Item;
using Obmeno.DeliveryOrder.Views;
using Obmeno.DeliveryOrder.Views.Item;
using Telerik.XamarinForms.DataControls;
using Telerik.XamarinForms.Input;
using Xamarin.Forms;
using Xunit;

namespace Obmeno.Tests
{
    /// <summary>
    /// Orders by item (menu, Evasione impegni per articolo): the items of the day with their
    /// filters, the orders of a tapped item with theirs, a scan there, the swipes' delivery pages.
    /// </summary>
    [Collection(AppCollection.Name)]
    public class ItemOrdersTests
    {
        [Fact]
        public void TheItemsOfTheDayFilterByTextAndByTheSettingsOnlyWhenConfirmedAndResetShowsThemAll()
        {
            using (AppFixture app = AppFixture.Start())
            {
                RadListView items = OpenItems(app);
                Assert.IsType<ItemItemsOrderView>(app.CurrentPage);
                Assert.Equal(new[] { "A001", "A002", "A003", "A004" }, Codes(items));
                ItemOrderHeaderModel a001 = Item(items, "A001");
                // The values are boxed in object arrays, so each must match in type too: two
                // decimals and an int count of orders.
                Assert.Equal(new object[] { 17.5m, 2.5m, 3 }, new object[] { a001.OrderQuantity, a001.DeliveryQuantity, a001.OrdersCount });

                // The search field is found by its placeholder text; clearing it again keeps the
                // text from narrowing the lists that the filters produce later.
                app.Enter("filtra articoli...", "parm");
                Assert.Equal(new[] { "A004" }, Codes(items));
                app.Enter("filtra articoli...", "");

                Toolbar(app, "Filtri");
                Assert.IsType<ItemItemsOrderSettingsView>(app.CurrentPage);
                Choose(app, 1, "Latticini");
                Choose(app, 5, "Quantità evasa");
                // Choices on the settings page do not touch the list until Conferma.
                Assert.Equal(4, Codes(items).Length);
                Toolbar(app, "Conferma");
                Assert.IsType<ItemItemsOrderView>(app.CurrentPage);
                // Product line Latticini with the sort by delivered quantity leaves two items,
                // A004 then A001.
                Assert.Equal(new[] { "A004", "A001" }, Codes(items));

                Toolbar(app, "Filtri");
                // TUTTI undoes the line, so only the shelf choice narrows the list, to A003.
                Choose(app, 1, "TUTTI");
                Choose(app, 0, "Solo con scaffale");
                Toolbar(app, "Conferma");
                Assert.Equal(new[] { "A003" }, Codes(items));

                Toolbar(app, "Reset filtri");
                // Reset both restores the full list and empties the stored settings.
                Assert.Equal(new[] { "A001", "A002", "A003", "A004" }, Codes(items));
                Assert.True(App.AppSettings.ItemFilterHeaderSettings.IsEmpty);
                Assert.Empty(app.Host.Alerts);

                // A stored line that the list no longer holds is confirmed as all lines.
                App.AppSettings.ItemFilterHeaderSettings.ProductLineCode = "ZZ";
                Toolbar(app, "Filtri");
                Toolbar(app, "Conferma");
                Assert.IsType<ItemItemsOrderView>(app.CurrentPage);
                Assert.Equal(new[] { "A001", "A002", "A003", "A004" }, Codes(items));
            }
        }

        [Fact]
        public void TheItemsFilterPageKeepsTheChosenSubgroupWhenItOpensAgain()
        {
            using (AppFixture app = AppFixture.Start())
            {
                RadListView items = OpenItems(app);
                Toolbar(app, "Filtri");
                Choose(app, 1, "Latticini");
                Choose(app, 2, "Formaggi stagionati");
                Toolbar(app, "Conferma");
                // The second combo's line and the third combo's subgroup together leave only A004.
                Assert.Equal(new[] { "A004" }, Codes(items));

                Toolbar(app, "Filtri");
                // The subgroup combo opens enabled, so the stored line is restored before the
                // subgroup it depends on.
                Assert.True(app.Find<RadComboBox>().ElementAt(2).IsEnabled);
                Toolbar(app, "Conferma");
                Assert.Equal(new[] { "A004" }, Codes(items));
            }
        }

        [Fact]
        public void ATappedItemListsItsOrdersAScanThereDeliversAndTheItemShowsIt()
        {
            using (AppFixture app = AppFixture.Start())
            {
                RadListView items = OpenItems(app);
                RadListView orders = OpenOrders(app, items, "A001");
                Assert.Contains("Mozzarella fior di latte 250 g", app.Texts());
                // The orders are listed by customer name.
                Assert.Equal(new[] { "Bar Centrale", "Gastronomia Neri", "Ristorante Da Gino" }, Customers(orders));

                // The first order in the list takes the scan: Bar Centrale goes from 0 to 2.5, as
                // the failed-read test shows the starting values 0, 2.5, 0.
                app.Scan("C0000000000000001001");

                Assert.Empty(app.Host.Alerts);
                Assert.Equal(new[] { 2.5m, 2.5m, 0m }, orders.ItemsSource.Cast<ItemOrderDetailModel>().Select(order => order.DeliveryQuantity));
                Back(app);
                // Going back, the item header adds the new 2.5 to its earlier 2.5.
                Assert.Equal(5m, Item(items, "A001").DeliveryQuantity);
            }
        }

        [Fact]
        public void TheOrdersOfAnItemFilterByTextAndByTheirSettingsAndResetShowsThemAll()
        {
            using (AppFixture app = AppFixture.Start())
            {
                RadListView orders = OpenOrders(app, OpenItems(app), "A001");
                // The orders page uses the same placeholder as the items page.
                app.Enter("filtra articoli...", "rist");
                Assert.Equal(new[] { "Ristorante Da Gino" }, Customers(orders));
                app.Enter("filtra articoli...", "");

                Toolbar(app, "Filtri");
                Assert.IsType<ItemOrdersItemSettingsView>(app.CurrentPage);
                Choose(app, 0, "Solo da evadere");
                Choose(app, 1, "Quantità ordinata");
                // Unlike the items settings, these choices apply when the page is closed with
                // Back, with no Conferma.
                Back(app);
                // Keeping only orders still to deliver and sorting by ordered quantity leaves
                // Ristorante Da Gino ahead of Bar Centrale.
                Assert.Equal(new[] { "Ristorante Da Gino", "Bar Centrale" }, Customers(orders));

                Toolbar(app, "Reset filtri");
                Assert.Equal(new[] { "Bar Centrale", "Gastronomia Neri", "Ristorante Da Gino" }, Customers(orders));
                Assert.Empty(app.Host.Alerts);
            }
        }

        [Fact]
        public void AnOrdersSwipesOpenTheQuantityPageThatAddsAndTheListOfItsDeliveredRows()
        {
            using (AppFixture app = AppFixture.Start())
            {
                RadListView orders = OpenOrders(app, OpenItems(app), "A003");
                ItemOrderDetailModel verdi = orders.ItemsSource.Cast<ItemOrderDetailModel>().Single(order => order.Customer == "Supermercato Verdi");
                orders.SwipeItem(verdi, 70);
                app.Host.RunUntilIdle();
                Assert.IsType<ItemDeliveryMode2View>(app.CurrentPage);
                // The quantity page shows 103 for this item; the customer-order page showed 79 as
                // GIACENZA for the same item.
                Assert.Contains("103", app.Texts());
                app.Scan("C0000000000000003001");
                Button parcels = app.Find<Button>().First(button => button.AutomationId == "NumericIncreaseButton");
                ((IButtonController)parcels).SendClicked();
                ((IButtonController)parcels).SendClicked();
                app.Host.RunUntilIdle();
                // A second tap while the first add is under way adds nothing.
                var add = (IMenuItemController)app.CurrentPage.ToolbarItems.Single(item => item.Text == "Aggiungi riga");
                add.Activate();
                // Activate is called twice before the page can finish the first add; the later
                // delivered total of 2 shows only one row was added.
                add.Activate();
                app.Host.RunUntilIdle();
                Back(app);
                Assert.Equal(2m, verdi.DeliveryQuantity);

                orders.SwipeItem(verdi, -70);
                app.Host.RunUntilIdle();

                Assert.IsType<OrderDeliveryRowsView>(app.CurrentPage);
                // With six pieces a parcel for this item, the two parcels give 12 pieces in the
                // single row.
                Assert.Contains("RIGHE 1 | TOT. 12 | 2 | 2.0", app.Texts());
                Assert.Equal(2m, app.Find<RadListView>().Single().ItemsSource.Cast<OrderDeliverdRowModel>().Single().DeliveryQuantity);
                Assert.Empty(app.Host.Alerts);
            }
        }

        [Fact]
        public void OnTheOrdersOfABlockingItemABadScanANoStockScanOrAnItemInNoOrderRecordsNothingAndSaysWhy()
        {
            using (AppFixture app = AppFixture.Start())
            {
                RadListView orders = OpenOrders(app, OpenItems(app), "A001");
                // The first scan of this barcode is recorded; only the later ones are expected to
                // fail.
                app.Scan("C0000000000000001002");

                // "X123" has the form of no Obmeno barcode and is refused first.
                app.Scan("X123");
                app.Scan("C0000000000000001002");
                app.Scan("C0000000000000005001");

                // This page raises no third alert about adding a row, unlike the scan page of a
                // customer order.
                Assert.Equal(new[]
                {
                    "Il codice a barre non è valido per il sistema OBMENO.",
                    "Quantità disponibile non sufficiente.",
                    "L'articolo A005 del codice a barre non è presente nell'ordine.",
                }, app.Host.Alerts.Select(alert => alert.Message));
                // After the failures only the first scan stands: Bar Centrale 2.5, Gastronomia
                // Neri 2.5, Ristorante Da Gino 0.
                Assert.Equal(new[] { 2.5m, 2.5m, 0m }, orders.ItemsSource.Cast<ItemOrderDetailModel>().Select(order => order.DeliveryQuantity));
            }
        }

        [Fact]
        public void OnTheOrdersOfANonBlockingItemAScanWithNoStockLeftIsRecordedOnlyOnYes()
        {
            using (AppFixture app = AppFixture.Start())
            {
                RadListView orders = OpenOrders(app, OpenItems(app), "A003");
                // This item's orders do not block for stock, and the barcode has the pallet
                // prefix.
                app.Scan("P0000000000000003002");
                app.Scan("P0000000000000003002");
                // The first two scans fit the stock, so no question is asked.
                Assert.Empty(app.Host.Alerts);

                app.Host.AnswerNextAlerts(false);
                app.Scan("P0000000000000003002");
                // The third scan's question is answered no, so the totals stay at 61 and 60.
                Assert.Equal(new[] { 61m, 60m }, orders.ItemsSource.Cast<ItemOrderDetailModel>().Select(order => order.DeliveryQuantity));
                app.Scan("P0000000000000003002");

                Assert.Equal(2, app.Host.Alerts.Count(alert => alert.Message == "Quantità disponibile non sufficiente. Vuoi proseguire?"));
                // The fourth question is answered yes, and the scan is recorded on the second
                // order, from 60 to 120.
                Assert.Equal(new[] { 61m, 120m }, orders.ItemsSource.Cast<ItemOrderDetailModel>().Select(order => order.DeliveryQuantity));
            }
        }

        [Fact]
        public void AScanIntoAnOrderHiddenByTheSearchTextUpdatesThatOrder()
        {
            using (AppFixture app = AppFixture.Start())
            {
                RadListView orders = OpenOrders(app, OpenItems(app), "A001");
                // The search text hides Bar Centrale, the order the scan goes into.
                app.Enter("filtra articoli...", "rist");

                app.Scan("C0000000000000001001");
                // The text is cleared before reading, so all three orders are checked in full.
                app.Enter("filtra articoli...", "");

                Assert.Empty(app.Host.Alerts);
                Assert.Equal(new[] { 2.5m, 2.5m, 0m }, orders.ItemsSource.Cast<ItemOrderDetailModel>().Select(order => order.DeliveryQuantity));
            }
        }

        [Fact]
        public void OnTheOrdersOfABlockingItemAScanWhoseStockCannotBeReadRecordsNothing()
        {
            using (AppFixture app = AppFixture.Start())
            {
                RadListView orders = OpenOrders(app, OpenItems(app), "A001");
                // The returned service is not restored, so the stock read fails for the rest of
                // the test.
                AppFixture.FailCompanyOperation("GetAvailableQuantityDeliveryByBarcode");

                app.Scan("C0000000000000001001");

                // Bar Centrale stays at 0: without a stock answer a blocking item records nothing.
                Assert.Equal(new[] { 0m, 2.5m, 0m }, orders.ItemsSource.Cast<ItemOrderDetailModel>().Select(order => order.DeliveryQuantity));
            }
        }

        [Fact]
        public void ClosingASwipedPageWhileTheServerIsDownSaysWhy()
        {
            using (AppFixture app = AppFixture.Start())
            {
                RadListView orders = OpenOrders(app, OpenItems(app), "A003");
                ItemOrderDetailModel verdi = orders.ItemsSource.Cast<ItemOrderDetailModel>().Single(order => order.Customer == "Supermercato Verdi");
                // Each swipe direction is opened with the server up and closed with it down, then
                // the server is restarted on the same port for the next round.
                foreach (double offset in new[] { 70, -70 })
                {
                    orders.SwipeItem(verdi, offset);
                    app.Host.RunUntilIdle();
                    app.Server.Stop();
                    Back(app);
                    app.Server.Start(app.Server.Port);
                }

                // One alert per closed page, and the app ends back on the orders of the item.
                Assert.Equal(2, app.Host.Alerts.Count);
                Assert.IsType<ItemOrdersItemView>(app.CurrentPage);
            }
        }

        [Fact]
        public void TheQuantityPageOpenedWhileTheServerIsDownAddsOnceItIsBack()
        {
            using (AppFixture app = AppFixture.Start())
            {
                RadListView orders = OpenOrders(app, OpenItems(app), "A003");
                ItemOrderDetailModel bar = orders.ItemsSource.Cast<ItemOrderDetailModel>().Single(order => order.Customer == "Bar Centrale");
                // The server is down only while the page opens, and back before the scan.
                app.Server.Stop();
                orders.SwipeItem(bar, 70);
                app.Host.RunUntilIdle();
                app.Server.Start(app.Server.Port);

                app.Scan("C0000000000000003001");
                ((IButtonController)app.Find<Button>().First(button => button.AutomationId == "NumericIncreaseButton")).SendClicked();
                app.Host.RunUntilIdle();
                // One parcel press and the add still deliver 2 into Bar Centrale's order once the
                // server is back.
                Toolbar(app, "Aggiungi riga");
                Back(app);

                Assert.Equal(2m, bar.DeliveryQuantity);
            }
        }

        /// <summary>
        /// Logs in and opens the items of today.
        /// </summary>
        internal static RadListView OpenItems(AppFixture app)
        {
            // Licence check, login and the menu press must come in this order to reach the items
            // list.
            app.GetBehindLicenceCheck();
            app.Login();
            app.Press("Evasione impegni per articolo");
            return app.Find<RadListView>().Single();
        }

        private static RadListView OpenOrders(AppFixture app, RadListView items, string itemCode)
        {
            items.TapItem(Item(items, itemCode));
            app.Host.RunUntilIdle();
            // Checking the page type after idling makes sure Find reads the orders list and not
            // the items list left behind.
            Assert.IsType<ItemOrdersItemView>(app.CurrentPage);
            return app.Find<RadListView>().Single();
        }

        internal static ItemOrderHeaderModel Item(RadListView items, string itemCode)
        {
            // Single throws unless the code appears exactly once in the list.
            return items.ItemsSource.Cast<ItemOrderHeaderModel>().Single(item => item.WarehouseItemCode == itemCode);
        }

        private static string[] Codes(RadListView items)
        {
            return items.ItemsSource.Cast<ItemOrderHeaderModel>().Select(item => item.WarehouseItemCode).ToArray();
        }

        private static string[] Customers(RadListView orders)
        {
            return orders.ItemsSource.Cast<ItemOrderDetailModel>().Select(order => order.Customer).ToArray();
        }

        /// <summary>
        /// Picks the entry shown as text in the settings page's combo box at index.
        /// </summary>
        private static void Choose(AppFixture app, int index, string text)
        {
            RadComboBox combo = app.Find<RadComboBox>().ElementAt(index);
            // The entry is matched by its exact shown text among the combo's Items.
            combo.SelectedIndex = combo.Items.IndexOf(text);
            app.Host.RunUntilIdle();
        }

        private static void Toolbar(AppFixture app, string text)
        {
            ((IMenuItemController)app.CurrentPage.ToolbarItems.Single(item => item.Text == text)).Activate();
            app.Host.RunUntilIdle();
        }

        internal static void Back(AppFixture app)
        {
            // PopAsync is not awaited; idling lets the previous page come back before it is read.
            app.CurrentPage.Navigation.PopAsync();
            app.Host.RunUntilIdle();
        }
    }
}

/*
 * Drives the orders-by-customer list after the licence check and login. OpenOrders picks a
 * warehouse and a date on the menu and opens the list, and the tests compare order numbers in the
 * order shown. The settings page is driven through its two combo boxes by index: Conferma on the
 * toolbar applies the choices and Back discards them. Settings are checked across Host.Sleep and
 * Restart, and sales documents are created by calling App.CompanyService directly, with Reset
 * filtri used to read the list again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obmeno.DeliveryOrder;
using Obmeno.DeliveryOrder.Models.Customer;
using Obmeno.DeliveryOrder.Views;
using Obmeno.DeliveryOrder.Views.Customer;
using Obmeno.Fwk.Enumerates;
using Telerik.XamarinForms.DataControls;
using Telerik.XamarinForms.Input;
using Xamarin.Forms;
using Xunit;

namespace Obmeno.Tests
{
    /// <summary>
    /// The orders by customer: the day's list, its filters and settings page, the settings kept
    /// across a new start, and the sales document that closes an order.
    /// </summary>
    [Collection(AppCollection.Name)]
    public class CustomerOrdersTests
    {
        [Fact]
        public void TheOrdersOfTheChosenDayAreFilteredSortedResetAndAClosedOneOnlyShowsItsMessage()
        {
            using (AppFixture app = AppFixture.Start())
            {
                app.GetBehindLicenceCheck();
                app.Login();

                // Warehouse index 1 today holds only order 106. Warehouse 0 tomorrow holds only
                // 105.
                Assert.Equal(new[] { 106 }, OpenOrders(app, 1, DateTime.Today));
                Back(app);
                Assert.Equal(new[] { 105 }, OpenOrders(app, 0, DateTime.Today.AddDays(1)));
                Back(app);
                // Sorted by customer, the default.
                Assert.Equal(new[] { 101, 104, 102, 103 }, OpenOrders(app, 0, DateTime.Today));

                // The search text "ri" leaves order 102. Clearing it restores the whole list.
                app.Enter("filtra ordini...", "ri");
                Assert.Equal(new[] { 102 }, Numbers(app));
                app.Enter("filtra ordini...", "");

                // A change left without Conferma does nothing; confirmed, "to deliver" by place.
                Toolbar(app, "Filtri");
                // Back leaves the page without Conferma, so the list is unchanged.
                ChooseSettings(app, 1, 3);
                Back(app);
                Assert.Equal(new[] { 101, 104, 102, 103 }, Numbers(app));
                Toolbar(app, "Filtri");
                // With state 2 and sorting 1 confirmed, order 104 drops out and the rest read 103,
                // 101, 102.
                ChooseSettings(app, 2, 1);
                Toolbar(app, "Conferma");
                Assert.IsType<CustomerOrdersView>(app.CurrentPage);
                Assert.Equal(new[] { 103, 101, 102 }, Numbers(app));

                Toolbar(app, "Reset filtri");
                Assert.Equal(new[] { 101, 104, 102, 103 }, Numbers(app));

                // Tapping the closed order 104 only shows the message; the list stays on screen.
                List(app).TapItem(Orders(app).Single(order => order.Number == 104));
                Assert.Equal("L'ordine selezionato è gia stato chiuso.", app.Host.Alerts.Last().Message);
                Assert.IsType<CustomerOrdersView>(app.CurrentPage);

                // By delivered quantity the list is read again after an order: the search text
                // still shown still applies.
                Toolbar(app, "Filtri");
                ChooseSettings(app, 0, 4);
                Toolbar(app, "Conferma");
                app.Enter("filtra ordini...", "ri");
                // Single checks that the search left exactly one order, and then that order is
                // opened.
                List(app).TapItem(Orders(app).Single());
                app.Host.RunUntilIdle();
                Back(app);
                Assert.Equal(new[] { 102 }, Numbers(app));
            }
        }

        [Fact]
        public void TheFilterSettingsAreKeptAcrossSleepAndANewStartEachUnderItsOwnKeys()
        {
            using (AppFixture app = AppFixture.Start())
            {
                app.GetBehindLicenceCheck();
                app.Login();
                OpenOrders(app, 0, DateTime.Today);
                Toolbar(app, "Filtri");
                // These are confirmed through the page. The six values below are written straight
                // to the settings models.
                ChooseSettings(app, 2, 1);
                Toolbar(app, "Conferma");
                AppSettings settings = App.AppSettings;
                settings.CustomerFilterDetailSettings.OrderRowsFilterModeCode = "E";
                settings.CustomerFilterDetailSettings.SortingMode = OrdersSortingModeByItemType.ByItemDescription;
                settings.ItemFilterHeaderSettings.OrderRowsFilterModeCode = "S";
                settings.ItemFilterHeaderSettings.SortingMode = OrdersSortingModeByItemType.ByShelfOrder;
                settings.ItemFilterDetailSettings.OrdersFilterModeCode = "E";
                settings.ItemFilterDetailSettings.SortingMode = OrdersSortingModeByCustomerType.ByOrderNumber;

                // Sleep comes first, then a Restart on the same properties file, which resets the
                // filter models in between.
                app.Host.Sleep();
                app.Restart();
                app.Login();

                // The confirmed state and sorting are read back, and the list shows 103, 101, 102
                // as before.
                Assert.Equal(new[] { 103, 101, 102 }, OpenOrders(app, 0, DateTime.Today));
                Toolbar(app, "Filtri");
                Assert.Equal(new[] { 2, 1 }, app.Find<RadComboBox>().Select(combo => combo.SelectedIndex));
                // All six values come back distinct, so each setting is stored under its own key
                // and none overwrites another.
                Assert.Equal(new object[] { "E", OrdersSortingModeByItemType.ByItemDescription, "S", OrdersSortingModeByItemType.ByShelfOrder, "E", OrdersSortingModeByCustomerType.ByOrderNumber },
                    new object[] { settings.CustomerFilterDetailSettings.OrderRowsFilterModeCode, settings.CustomerFilterDetailSettings.SortingMode,
                        settings.ItemFilterHeaderSettings.OrderRowsFilterModeCode, settings.ItemFilterHeaderSettings.SortingMode,
                        settings.ItemFilterDetailSettings.OrdersFilterModeCode, settings.ItemFilterDetailSettings.SortingMode });
            }
        }

        [Fact]
        public void TheSalesDocumentOfADeliveredOrderClosesItAndAnOrderWithNothingDeliveredGetsNone()
        {
            using (AppFixture app = AppFixture.Start())
            {
                app.GetBehindLicenceCheck();
                app.Login();
                OpenOrders(app, 0, DateTime.Today);
                CustomerOrderHeaderModel delivered = Orders(app).Single(order => order.Number == 101);
                CustomerOrderHeaderModel undelivered = Orders(app).Single(order => order.Number == 102);

                // A sales document is created for order 101, which has delivered rows. For order
                // 102, which has none, the server throws, and the message names the order.
                Assert.NotNull(App.CompanyService.CreateWarehouseDocument(delivered.DeliveryGuid, delivered.OrderGuid).GetAwaiter().GetResult());
                Exception refused = Assert.ThrowsAny<Exception>(() => App.CompanyService.CreateWarehouseDocument(undelivered.DeliveryGuid, undelivered.OrderGuid).GetAwaiter().GetResult());
                Assert.Equal("Ordine 102: nessuna riga evasa.", refused.Message);

                // Reset filtri reads the list again, so IsOrderClosed reflects the new document.
                Toolbar(app, "Reset filtri");
                Assert.Equal(new[] { true, false }, new[] { 101, 102 }.Select(number => Orders(app).Single(order => order.Number == number).IsOrderClosed));
                List(app).TapItem(Orders(app).Single(order => order.Number == 101));
                Assert.Equal("L'ordine selezionato è gia stato chiuso.", app.Host.Alerts.Last().Message);
                Assert.IsType<CustomerOrdersView>(app.CurrentPage);
            }
        }

        /// <summary>
        /// On the menu: chooses the warehouse and the date, presses the by-customer button.
        /// </summary>
        private static IEnumerable<int> OpenOrders(AppFixture app, int warehouseIndex, DateTime date)
        {
            // The menu has a single combo box, the warehouse, and the date picker sets the day.
            app.Find<RadComboBox>().Single().SelectedIndex = warehouseIndex;
            app.Find<RadDatePicker>().Single().Date = date;
            app.Press("Evasione impegni per cliente");
            Assert.IsType<CustomerOrdersView>(app.CurrentPage);
            return Numbers(app);
        }

        /// <summary>
        /// On the settings page: the state filter and the sorting, by their place in the lists.
        /// </summary>
        private static void ChooseSettings(AppFixture app, int stateIndex, int sortingIndex)
        {
            Assert.IsType<CustomerOrdersSettingsView>(app.CurrentPage);
            // In depth-first order the first combo box is the state filter and the second is the
            // sorting.
            RadComboBox[] combos = app.Find<RadComboBox>().ToArray();
            combos[0].SelectedIndex = stateIndex;
            combos[1].SelectedIndex = sortingIndex;
            app.Host.RunUntilIdle();
        }

        private static void Toolbar(AppFixture app, string text)
        {
            ((IMenuItemController)app.CurrentPage.ToolbarItems.Single(item => item.Text == text)).Activate();
            app.Host.RunUntilIdle();
        }

        private static void Back(AppFixture app)
        {
            // PopAsync is not awaited; RunUntilIdle lets the navigation finish.
            app.CurrentPage.Navigation.PopAsync();
            app.Host.RunUntilIdle();
        }

        private static RadListView List(AppFixture app) => app.Find<RadListView>().Single();

        /// <summary>
        /// The list's items, which AppFixture.OpenOrder also taps, are the header models the list
        /// shows.
        /// </summary>
        private static List<CustomerOrderHeaderModel> Orders(AppFixture app) => List(app).ItemsSource.Cast<CustomerOrderHeaderModel>().ToList();

        private static IEnumerable<int> Numbers(AppFixture app) => Orders(app).Select(order => order.Number);
    }
}

/*
 * Checks the framework helpers directly on values and DataTables, without starting the app:
 * barcode type recognition by prefix, enum lookups by code and by number, typed DataRow reads, row
 * lookup by key columns, settings parsed from "name|value|type" strings, warehouse quantity
 * rounding, Coalesce, and the InitialLetters of several models. None of these tests depends on
 * another or on shared state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Obmeno.Fwk.Business;
using Obmeno.Fwk.Business.Barcodes;
using Obmeno.Fwk.Business.Models;
using Obmeno.Fwk.Data;
using Obmeno.Fwk.Enumerates;
using Xunit;

namespace Obmeno.Tests
{
    /// <summary>
    /// The framework calls that the app rests on: barcode recognition, enum codes, DataRow reading,
    /// key lookups, enterprise settings and quantity rounding.
    /// </summary>
    public class FrameworkTests
    {
        /// <summary>
        /// Each text is twenty characters, one letter then nineteen digits, and only the letter
        /// differs between cases, so the letter alone decides BarcodeType.
        /// </summary>
        [Theory]
        [InlineData("A0000000000000000123", ObmenoBarcodeType.WarehouseItem)]
        [InlineData("C0000000000000000123", ObmenoBarcodeType.Package)]
        [InlineData("M0000000000000000123", ObmenoBarcodeType.Slaughter)]
        [InlineData("O0000000000000000123", ObmenoBarcodeType.Order)]
        [InlineData("P0000000000000000123", ObmenoBarcodeType.Pallet)]
        [InlineData("T0000000000000000123", ObmenoBarcodeType.AggregateItem)]
        [InlineData("U0000000000000000123", ObmenoBarcodeType.User)]
        [InlineData("X0000000000000000123", ObmenoBarcodeType.ObmenoCommand)]
        public void ObmenoBarcodeIsRecognisedByPrefix(string text, ObmenoBarcodeType type)
        {
            var barcode = new ObmenoBarcode(text);
            Assert.True(barcode.IsObmenoBarcode());
            Assert.Equal(type, barcode.BarcodeType);
        }

        [Fact]
        public void ObmenoBarcodeRules()
        {
            // A text one digit short, a letter among the digits, or an unlisted first letter is
            // not an Obmeno barcode.
            Assert.False(ObmenoBarcode.IsObmenoBarcode("A000000000000000012"));
            Assert.False(ObmenoBarcode.IsObmenoBarcode("A00000000000000001a3"));
            Assert.False(ObmenoBarcode.IsObmenoBarcode("B0000000000000000123"));
            // A lowercase command letter is still read as a command barcode.
            Assert.Equal(ObmenoCommandType.Gs1DialogStart, new ObmenoBarcode("x0800010000000000000").GetCommand());
            // Assert.Throws matches the exact type, so the empty text must raise a plain Exception
            // and not a subclass.
            Assert.Throws<Exception>(() => new ObmenoBarcode("").BarcodeType);
            // Fifty generated package identifiers are checked, so each newly generated one must
            // pass the same format rules as a scanned one.
            for (int i = 0; i < 50; i++)
            {
                Assert.True(ObmenoBarcode.IsObmenoBarcode(ObmenoBarcode.GetUniqueIdentifierBarcode(ObmenoBarcodeType.Package)));
            }
        }

        [Fact]
        public void EnumLookup()
        {
            // The code is matched whatever its case: "c" gives Contains, whose description is the
            // uppercase "C".
            Assert.Equal(TextFilterModeType.Contains, "c".GetValue<TextFilterModeType>());
            Assert.Equal("C", TextFilterModeType.Contains.GetDescription());
            // A blank code, once trimmed, maps to the Nothing member.
            Assert.Equal(AverageWeightModeType.Nothing, " ".Trim().GetValue<AverageWeightModeType>());
            Assert.Equal(DialogResultType.None, EnumerateHelper.GetValue<DialogResultType>(null, DialogResultType.None));
            Assert.Equal(OrdersSortingModeByCustomerType.ByOrderQuantity, EnumerateHelper.GetValue<OrdersSortingModeByCustomerType>(3));
            Assert.Equal(DialogResultType.Ok, "Z".GetValue<DialogResultType>());
            Assert.Equal(OrdersSortingModeByCustomerType.ByCustomer, EnumerateHelper.GetValue<OrdersSortingModeByCustomerType>(9));
            // For this enum "Z" is not a known code, so TryGetValue returns false and still hands
            // back StartWith in the out value.
            Assert.False(EnumerateHelper.TryGetValue("Z", out TextFilterModeType mode));
            Assert.Equal(TextFilterModeType.StartWith, mode);
        }

        [Fact]
        public void DataRowReading()
        {
            // Only two columns exist, so "missing" exercises the absent-column paths.
            var table = new DataTable();
            table.Columns.Add("qta", typeof(decimal));
            table.Columns.Add("ind_tipo_pesomedio", typeof(string));
            DataRow row = table.Rows.Add(DBNull.Value, "CL");

            // A DBNull cell reads as the type's default, 0 for decimal.
            Assert.Equal(0m, row.GetFieldValue<decimal>("qta"));
            // With the second argument true an absent column gives null; without it the read
            // throws ArgumentException.
            Assert.Null(row.GetFieldValue<string>("missing", true));
            Assert.Throws<ArgumentException>(() => row.GetFieldValue<string>("missing"));
            // A string cell converts to an enum through the enum's code: "CL" reads as ByParcel.
            Assert.Equal(AverageWeightModeType.ByParcel, row.GetFieldValue<AverageWeightModeType>("ind_tipo_pesomedio"));
        }

        [Fact]
        public void RowLookupByKeys()
        {
            var table = new DataTable();
            table.Columns.Add("cod_art", typeof(string));
            table.Columns.Add("cod_dep", typeof(string));
            table.Rows.Add("ART1", "D1");
            DataRow second = table.Rows.Add("ART2", "D1");

            // Both key columns must match, and the second row is the only one where cod_art is
            // ART2; Assert.Same checks that the row itself is returned.
            var keys = new BusinessKeyCollection(new Dictionary<string, string> { { "cod_art", "ART2" }, { "cod_dep", "D1" } });
            Assert.True(table.TryGetRowByKeys(keys, out DataRow found));
            Assert.Same(second, found);

            // A key whose value is null matches no row, and the out row is set to null.
            var nullKey = new BusinessKeyCollection { { "cod_art", null } };
            Assert.False(table.TryGetRowByKeys(nullKey, out found));
            Assert.Null(found);
        }

        [Fact]
        public void EnterpriseSettingValues()
        {
            // Each setting is name, value and a type letter (S, B, I, D) split on "|", and
            // GetValue converts to the requested type.
            var settings = new EnterpriseSettingModelCollection
            {
                new EnterpriseSettingModel("cod_dep|D1|S"),
                new EnterpriseSettingModel("ind_attivo|true|B"),
                new EnterpriseSettingModel("num_decimali|3|I"),
                new EnterpriseSettingModel("qta_max|12|D"),
                new EnterpriseSettingModel("ind_textfilter_mode|C|S"),
            };

            Assert.Equal("D1", settings.GetValue<string>("cod_dep"));
            Assert.True(settings.GetValue<bool>("ind_attivo"));
            Assert.Equal(3, settings.GetValue<int>("num_decimali"));
            Assert.Equal(12m, settings.GetValue<decimal>("qta_max"));
            // A string setting can be read as an enum through its code.
            Assert.Equal(TextFilterModeType.Contains, settings.GetValue<TextFilterModeType>("ind_textfilter_mode"));
            // An unknown name gives null rather than throwing.
            Assert.Null(settings.GetValue<string>("missing"));
        }

        [Fact]
        public void QuantityRoundingAndCoalesce()
        {
            // 2.125 to two places gives 2.12, so the tie goes to the even digit.
            Assert.Equal(2.12m, 2.125m.ToWarehouseQuantity(2));
            // Seven places asked for gives five (1.12346), so the places are capped; the dropped
            // "67" raises the fifth digit, so the value is rounded and not cut.
            Assert.Equal(1.12346m, 1.1234567m.ToWarehouseQuantity(7));
            // A text that is not a number gives 0.
            Assert.Equal(0m, "abc".ToWarehouseQuantity(2));
            Assert.Equal("b", ((string)null).Coalesce("b"));
            // Coalesce returns the first argument that is neither null nor empty, skipping both
            // empty strings here.
            Assert.Equal("c", "".Coalesce("", "c"));
        }

        [Fact]
        public void CustomerReadFromRow()
        {
            var table = new DataTable();
            // All columns are strings; the price list and agent cells are left null and the
            // customer still loads.
            foreach (string column in new[] { "ind_clifor", "cod_clifor", "des_ragione_sociale", "cod_listino", "cod_agente", "cod_giro" })
            {
                table.Columns.Add(column, typeof(string));
            }
            var customer = new CustomerModel(table.Rows.Add("C", "CL01", "Rossi Mario", null, null, "G1"));
            // A double space between words still gives just two letters.
            Assert.Equal("BV", new CustomerModel(table.Rows.Add("C", "CL02", "Bianchi  Vini", null, null, "G1")).InitialLetters);

            Assert.Equal("CL01", customer.CustomerCode);
            Assert.Equal("G1", customer.DeliveryRoundCode);
            Assert.Equal("RM", customer.InitialLetters);
            Assert.False(customer.IsEmpty);
        }

        [Fact]
        public void InitialLettersSkipDoubleSpaces()
        {
            // Every model here takes the first letter of each word, skipping the empty word that a
            // double space makes; the lowercase "box  large" giving "BL" shows the letters are
            // upper-cased.
            Assert.Equal("GN", new DeliveryRoundModel("G1", "Giro  Nord").InitialLetters);
            Assert.Equal("LB", new PriceListModel("L1", "Listino  Base").InitialLetters);
            Assert.Equal("RM", new SalesAgentModel("A1", "Rossi  Mario").InitialLetters);
            Assert.Equal("LI", new WarehouseItemModel("A1", "Latte  Intero", "PZ").InitialLetters);
            Assert.Equal("BL", new WarehouseItemUmModel("box  large").InitialLetters);
            Assert.Equal("OL", new PrinterDeviceModel("Office  Laser").InitialLetters);
            Assert.Equal("FR", new GoodsOwnerModel { GoodsOwnerDescription = "Fratelli  Rossi" }.InitialLetters);
            Assert.Equal("SC", new HeadquartersModel { HeadquartersDescription = "Sede  Centrale" }.InitialLetters);
            Assert.Equal("MN", new WarehouseModel { Description = "Magazzino  Nord" }.InitialLetters);
        }
    }
}

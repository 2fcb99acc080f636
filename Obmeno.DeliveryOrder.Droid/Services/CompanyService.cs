/*
 * Wraps the company's web services so the app can await them: each public method hands one proxy
 * call to one of two runners, which build a fresh proxy at Url on the thread pool and dispose it
 * afterwards. The DataSet answers are narrowed to their first table and turned into models, either
 * as a whole collection or as one row. Error texts that come back in arrays go through
 * ThrowErrors, so a non-empty answer ends the call with an exception instead of a value. Url and
 * the running application's company, user and workstation are read only when each call actually
 * runs, so Url has to be set before the first call.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Threading.Tasks;
using Obmeno.DeliveryOrder.Droid.ASMXOrderWebService;
using Obmeno.DeliveryOrder.Models;
using Obmeno.DeliveryOrder.Models.Customer;
using Obmeno.DeliveryOrder.Models.Item;
using Obmeno.DeliveryOrder.Services;
using Obmeno.Fwk.Business.Models;
using GoodsQuantity = Obmeno.Fwk.Business.Models.GoodsQuantity;
using WarehouseItemUmModel = Obmeno.Fwk.Business.Models.WarehouseItemUmModel;
using WarehouseModel = Obmeno.Fwk.Business.Models.WarehouseModel;

namespace Obmeno.DeliveryOrder.Droid.Services
{
    /// <summary>
    /// The company's web services through the SOAP proxies: the delivery service and the company
    /// operations, both at Url (set from the enterprise settings at login). Each call passes the
    /// company, user and workstation of the running application and runs the proxy's synchronous
    /// method on the thread pool; the error texts the service answers are thrown as exceptions.
    /// </summary>
    public class CompanyService : ICompanyService
    {
        /// <summary>
        /// Read inside the task body, so a call sees whatever value Url holds when the thread pool
        /// runs it, not when the call was started.
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// Expression-bodied, so every call reads the current values from App.ObmenoApp; a change
        /// of user or company reaches later calls without rebuilding this service.
        /// </summary>
        private static string CompanyCode => App.ObmenoApp.CompanyCode;

        private static string UserCode => App.ObmenoApp.UserCode;

        private static int WorkstationId => App.ObmenoApp.WorkstationId;

        /// <summary>
        /// Runs one call of the delivery service on the thread pool, through a proxy pointed at
        /// Url (never at the proxy's built-in address).
        /// </summary>
        private Task<T> DeliveryService<T>(Func<ObmenoOrdersDeliveryService, T> call)
        {
            // The proxy's methods block, so Task.Run keeps the caller's thread free; anything
            // thrown inside, a SOAP fault or ThrowErrors, is stored in the returned Task and
            // rethrown when it is awaited.
            return Task.Run(() =>
            {
                // Each call gets its own proxy, so concurrent calls never share one, and the using
                // block disposes it even when the call throws.
                using (var service = new ObmenoOrdersDeliveryService { Url = Url })
                {
                    // The proxy is disposed as soon as call returns, so call must build its whole
                    // result from the answer here and keep no reference to the proxy.
                    return call(service);
                }
            });
        }

        /// <summary>
        /// Runs one of the company operations the same way.
        /// </summary>
        private Task<T> CompanyOperations<T>(Func<ObmenoCompanyService, T> call)
        {
            return Task.Run(() =>
            {
                // Same per-call lifetime as the delivery proxy, for the company operations.
                using (var service = new ObmenoCompanyService { Url = Url })
                {
                    return call(service);
                }
            });
        }

        /// <summary>
        /// Makes one model per row, in the table's row order; a null table gives an empty
        /// collection rather than null, so callers and bindings never need a null check.
        /// </summary>
        private static ObservableCollection<T> ToCollection<T>(DataTable table, Func<DataRow, T> create)
        {
            var items = new ObservableCollection<T>();
            if (table != null)
            {
                foreach (DataRow row in table.Rows)
                {
                    items.Add(create(row));
                }
            }
            return items;
        }

        /// <summary>
        /// Only the first table of the answer is read; any further tables in the DataSet are
        /// ignored.
        /// </summary>
        private static ObservableCollection<T> ToCollection<T>(DataSet dataSet, Func<DataRow, T> create)
        {
            return ToCollection(FirstTable(dataSet), create);
        }

        private static DataTable FirstTable(DataSet dataSet)
        {
            // A null DataSet, or one with no tables, gives null, which ToCollection turns into an
            // empty list and FirstRow passes on as null.
            return dataSet != null && dataSet.Tables.Count > 0 ? dataSet.Tables[0] : null;
        }

        /// <summary>
        /// The first row of the answer, null when it has none.
        /// </summary>
        private static DataRow FirstRow(DataSet dataSet)
        {
            DataTable table = FirstTable(dataSet);
            // With a table but no rows the answer is null too, so a missing table and an empty one
            // look the same to callers.
            return table != null && table.Rows.Count > 0 ? table.Rows[0] : null;
        }

        /// <summary>
        /// A null or empty array means success; otherwise every text becomes one line of a single
        /// exception message, so the answers "a" and "b" give the message "a", a newline, then "b".
        /// </summary>
        private static void ThrowErrors(string[] errors)
        {
            if (errors != null && errors.Length > 0)
            {
                throw new Exception(string.Join(Environment.NewLine, errors));
            }
        }

        /// <summary>
        /// Reads the code and description from the two named string columns of each row;
        /// DataRow.Field&lt;string&gt; gives null for a DBNull cell.
        /// </summary>
        private static ObservableCollection<CodeDescriptionModel> ToCodeDescriptions(DataSet dataSet, string codeColumn, string descriptionColumn)
        {
            return ToCollection(dataSet, row => new CodeDescriptionModel(row.Field<string>(codeColumn), row.Field<string>(descriptionColumn)));
        }

        public Task<UserModel> GetLoginAsync(string companyCode, string userCode, string password)
        {
            return CompanyOperations(service =>
            {
                // When no row matches, the caller gets an empty UserModel rather than null.
                DataRow row = FirstRow(service.GetLogin(companyCode, userCode, password));
                return row == null ? new UserModel() : new UserModel(row);
            });
        }

        public Task<CompanyInfoModel> GetCompanyInfoAsync(string companyCode, string userCode, int workstationId)
        {
            return CompanyOperations(service =>
            {
                DataRow row = FirstRow(service.GetCompanyInfo(companyCode, userCode, workstationId));
                return row == null ? new CompanyInfoModel() : new CompanyInfoModel(row);
            });
        }

        public Task<ObservableCollection<UmModel>> GetUmListAsync(string companyCode, string userCode)
        {
            // Takes the company and user as arguments, unlike the list methods below, which read
            // them from the running application.
            return CompanyOperations(service => ToCollection(service.GetUmList(companyCode, userCode), row => new UmModel(row)));
        }

        public Task<ObservableCollection<SystemIndicatorModel>> GetSystemIndicatorsAsync(string indicatorCode)
        {
            // The indicator code narrows the answer; each returned row becomes one indicator
            // model.
            return CompanyOperations(service => ToCollection(service.GetSystemIndicators(CompanyCode, UserCode, indicatorCode), row => new SystemIndicatorModel(row)));
        }

        public Task<ObservableCollection<CodeDescriptionModel>> GetProductGroupListAsync()
        {
            return CompanyOperations(service => ToCodeDescriptions(service.GetProductGroupList(CompanyCode, UserCode), "cod_gruppo_merc", "des_gruppo_merc"));
        }

        public Task<ObservableCollection<CodeDescriptionModel>> GetProductSubGroupListAsync(string productGroupCode)
        {
            return CompanyOperations(service => ToCodeDescriptions(service.GetProductSubGroupList(CompanyCode, UserCode, productGroupCode), "cod_sottogruppo_merc", "des_sottogruppo_merc"));
        }

        public Task<ObservableCollection<CodeDescriptionModel>> GetProductLineListAsync()
        {
            return CompanyOperations(service => ToCodeDescriptions(service.GetProductLineList(CompanyCode, UserCode), "cod_linea_prod", "des_linea_prod"));
        }

        public Task<ObservableCollection<CodeDescriptionModel>> GetProductStatisticGroupListAsync()
        {
            return CompanyOperations(service => ToCodeDescriptions(service.GetProductStatisticGroupList(CompanyCode, UserCode), "cod_gruppo_stat", "des_gruppo_stat"));
        }

        public Task<ShelfLoadResponseModel> TryShelfLoad(string shelfBarcode, string traceabilityBarcode)
        {
            return CompanyOperations(service =>
            {
                // A refused load is not thrown: the outcome and the service's reasons come back in
                // the model, and null reasons become an empty array.
                bool loaded = service.TryShelfLoad(CompanyCode, UserCode, WorkstationId, shelfBarcode, traceabilityBarcode, out string[] reasons);
                return new ShelfLoadResponseModel { IsSuccess = loaded, Reasons = reasons ?? new string[0] };
            });
        }

        public Task<ObservableCollection<WarehouseModel>> GetWarehouseListAsync()
        {
            return DeliveryService(service => ToCollection(service.GetWarehouses(CompanyCode, UserCode), row => new WarehouseModel(row)));
        }

        public Task<OrderDayModel> GetDeliveryIdAsync(DateTime deliveryDate, string warehouseCode)
        {
            return DeliveryService(service =>
            {
                // The delivery day is identified by its date and warehouse; the model repeats both
                // inputs next to the id the service gives back.
                Guid deliveryGuid = service.GetDeliveryId(CompanyCode, UserCode, deliveryDate, warehouseCode);
                return new OrderDayModel { DeliveryGuid = deliveryGuid, DeliveryDate = deliveryDate, WarehouseCode = warehouseCode };
            });
        }

        public Task<ObservableCollection<CustomerOrderHeaderModel>> GetOrdersByCustomerAsync(Guid deliveryGuid)
        {
            return DeliveryService(service => ToCollection(service.GetDeliveryOrderByCustomer(CompanyCode, UserCode, deliveryGuid), row => new CustomerOrderHeaderModel(row)));
        }

        public Task<CustomerOrderHeaderModel> GetOrderByCustomerAsync(Guid deliveryGuid, Guid orderGuid)
        {
            return DeliveryService(service =>
            {
                DataRow row = FirstRow(service.GetDeliveryOrderByCustomerById(CompanyCode, UserCode, deliveryGuid, orderGuid));
                // Unlike the login and company-info lookups, a single order that is not found
                // gives null, not an empty model.
                return row == null ? null : new CustomerOrderHeaderModel(row);
            });
        }

        public Task<ObservableCollection<ItemOrderHeaderModel>> GetOrdersByItemAsync(Guid deliveryGuid)
        {
            return DeliveryService(service => ToCollection(service.GetDeliveryOrdersByItem(CompanyCode, UserCode, deliveryGuid), row => new ItemOrderHeaderModel(row)));
        }

        public Task<ItemOrderHeaderModel> GetOrderByItemAsync(Guid deliveryGuid, string warehouseItemCode)
        {
            return DeliveryService(service =>
            {
                DataRow row = FirstRow(service.GetDeliveryOrderByItem(CompanyCode, UserCode, deliveryGuid, warehouseItemCode));
                return row == null ? null : new ItemOrderHeaderModel(row);
            });
        }

        public Task<ObservableCollection<CustomerOrderDetailModel>> GetOrderDetailsByCustomerAsync(Guid deliveryGuid, Guid orderGuid)
        {
            // The rows of a customer order are asked for with the workstation id, which the
            // by-item rows below do not pass.
            return DeliveryService(service => ToCollection(service.GetDeliveryOrderByCustomerItems(CompanyCode, UserCode, WorkstationId, deliveryGuid, orderGuid), row => new CustomerOrderDetailModel(row)));
        }

        public Task<ObservableCollection<ItemOrderDetailModel>> GetOrderDetailsByItemAsync(Guid deliveryGuid, string warehouseItemCode)
        {
            return DeliveryService(service => ToCollection(service.GetDeliveryOrderByItemItems(CompanyCode, UserCode, deliveryGuid, warehouseItemCode), row => new ItemOrderDetailModel(row)));
        }

        public Task<CustomerOrderDetailModel> GetOrderDetailByCustomerAsync(Guid deliveryGuid, Guid orderGuid, Guid orderRowGuid)
        {
            return DeliveryService(service =>
            {
                DataRow row = FirstRow(service.GetOrderDetailByCustomer(CompanyCode, UserCode, deliveryGuid, orderGuid, orderRowGuid));
                return row == null ? null : new CustomerOrderDetailModel(row);
            });
        }

        public Task<ItemOrderDetailModel> GetOrderDetailByItemAsync(Guid deliveryGuid, Guid orderGuid, Guid orderRowGuid)
        {
            return DeliveryService(service =>
            {
                DataRow row = FirstRow(service.GetOrderDetailByItem(CompanyCode, UserCode, deliveryGuid, orderGuid, orderRowGuid));
                return row == null ? null : new ItemOrderDetailModel(row);
            });
        }

        public Task<ObservableCollection<OrderDeliverdRowModel>> GetDeliveredRowsAsync(Guid deliveryGuid, Guid orderGuid, Guid orderRowGuid)
        {
            return DeliveryService(service => ToCollection(service.GetDeliveredRows(CompanyCode, UserCode, WorkstationId, deliveryGuid, orderGuid, orderRowGuid), row => new OrderDeliverdRowModel(row)));
        }

        public Task<string[]> AddOrderDetailByBarcode(Guid deliveryGuid, Guid orderGuid, Guid orderRowGuid, string barcode)
        {
            return DeliveryService(service =>
            {
                // Adds a delivered quantity to an order row from a scanned barcode.
                string[] errors = service.AddDeliveryOrderRowByBarcode(CompanyCode, UserCode, WorkstationId, deliveryGuid, orderGuid, orderRowGuid, barcode);
                // Any error text ends the call here with an exception.
                ThrowErrors(errors);
                // This line is reached only when errors is null or empty, so the returned array is
                // always empty; callers learn of failures through the exception.
                return errors ?? new string[0];
            });
        }

        /// <summary>
        /// Always a new delivered row (no delivery row id) with no SSCC.
        /// </summary>
        public Task<string[]> AddDeliveryOrderRowByQuantity(Guid deliveryGuid, Guid orderGuid, Guid orderRowGuid, string barcode, decimal goodsQuantity, string umCode, decimal net, int pieces, int parcels, int pallets)
        {
            return DeliveryService(service =>
            {
                string[] errors = service.AddDeliveryOrderRowByQuantity(CompanyCode, UserCode, WorkstationId, deliveryGuid, orderGuid, orderRowGuid, Guid.Empty, barcode, goodsQuantity, umCode, net, pieces, parcels, pallets, null);
                ThrowErrors(errors);
                return errors ?? new string[0];
            });
        }

        public Task<ServiceResponseModel> TryDeliveryBarcode(Guid deliveryGuid, Guid orderGuid, string barcode)
        {
            return DeliveryService(service =>
            {
                // The service reports whether a row was added and which order row the barcode
                // matched; error texts throw even when a row was added.
                bool rowAdded = service.TryDeliveryBarcode(CompanyCode, UserCode, WorkstationId, deliveryGuid, orderGuid, barcode, out Guid orderRowGuid, out string[] errors);
                ThrowErrors(errors);
                return new ServiceResponseModel(rowAdded, orderRowGuid, errors ?? new string[0]);
            });
        }

        public Task<ServiceResponseModel> GetDeliveryQuantity(Guid deliveryGuid, Guid orderGuid, Guid orderRowGuid)
        {
            // The whole quantity answer goes to the model's constructor without a null check here.
            return DeliveryService(service => new ServiceResponseModel(service.GetDeliveryQuantity(CompanyCode, UserCode, deliveryGuid, orderGuid, orderRowGuid)));
        }

        public Task<ServiceResponseModel> DeleteDeliveredRow(Guid deliveryGuid, Guid orderGuid, Guid orderRowGuid, Guid rowGuid)
        {
            return DeliveryService(service =>
            {
                int deleted = service.DeleteDeliveredRow(CompanyCode, UserCode, deliveryGuid, orderGuid, orderRowGuid, rowGuid);
                // The service's count of deleted rows becomes a flag: 0 gives false and no
                // exception, while 1 or more gives true.
                return new ServiceResponseModel { RowDeleted = deleted > 0 };
            });
        }

        /// <summary>
        /// Turns the order of the delivery day into a sales document.
        /// </summary>
        public Task<WarehouseDocument> CreateWarehouseDocument(Guid deliveryGuid, Guid orderGuid)
        {
            return DeliveryService(service =>
            {
                // The service takes both ids as strings in one array, the delivery day first and
                // then the order.
                DataSet document = service.DeliveryOrderToDocumentSales(CompanyCode, UserCode, WorkstationId, new[] { deliveryGuid.ToString(), orderGuid.ToString() }, out string[] errors);
                ThrowErrors(errors);
                // The document is built only after the errors are checked, so a call that returns
                // error texts never yields a half-made document.
                return new WarehouseDocument(document);
            });
        }

        /// <summary>
        /// With no stock row for the barcode, nothing is available.
        /// </summary>
        public Task<StockInfoModel> GetAvailableQuantityDeliveryByBarcode(string barcode)
        {
            // FirstRow may give null here, and StockInfoModel is built from it all the same.
            return DeliveryService(service => new StockInfoModel(FirstRow(service.GetAvailableQuantityDeliveryByBarcode(CompanyCode, UserCode, WorkstationId, barcode))));
        }

        public Task<GoodsQuantity> GetQuantityByConversions(string warehouseItemCode, string umCode, decimal quantity)
        {
            return DeliveryService(service =>
            {
                BusinessGoodsQuantity goods = service.GetQuantityByConversions(CompanyCode, UserCode, WorkstationId, warehouseItemCode, umCode, quantity);
                // Copies the five fields from the proxy's quantity type into the framework's
                // GoodsQuantity, so the rest of the app does not depend on proxy types.
                return new GoodsQuantity { Pieces = goods.Pieces, Parcels = goods.Parcels, UmCode = goods.UmCode, Quantity = goods.Quantity, Net = goods.Net };
            });
        }

        public Task<DetailInfoModel> GetDetailInfoByBarcode(string barcode)
        {
            return DeliveryService(service =>
            {
                DataRow row = FirstRow(service.GetDetailInfo(CompanyCode, UserCode, WorkstationId, barcode));
                // An unknown barcode gives an empty DetailInfoModel, not null.
                return row == null ? new DetailInfoModel() : new DetailInfoModel(row);
            });
        }

        public Task<ObservableCollection<WarehouseItemUmModel>> GetUmsByItemAsync(string warehouseItemCode)
        {
            // Each row is one unit of measure that the given item can be counted in.
            return DeliveryService(service => ToCollection(service.GetUmsByItem(CompanyCode, UserCode, WorkstationId, warehouseItemCode), row => new WarehouseItemUmModel(row)));
        }
    }
}

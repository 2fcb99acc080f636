/*
 * Decorates an injected company service with a connectivity gate. Most calls first check for
 * internet access through Xamarin.Essentials, and if there is none they throw a plain Exception
 * before reaching the wrapped service. The two by-item order header methods skip the check and
 * forward directly. These methods are not async, so the gate throws at the call itself rather than
 * inside a returned task. The Url property reads and writes straight through, so the wrapper and
 * the wrapped service always share one endpoint.
 */
using System;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using Obmeno.Fwk.Business.Services;
using Obmeno.Fwk.Business.Models;
using Obmeno.DeliveryOrder.Models;
using Obmeno.DeliveryOrder.Models.Customer;
using Obmeno.DeliveryOrder.Models.Item;
using Xamarin.Essentials;
using GoodsQuantity = Obmeno.Fwk.Business.Models.GoodsQuantity;
using WarehouseItemUmModel = Obmeno.Fwk.Business.Models.WarehouseItemUmModel;
using WarehouseModel = Obmeno.Fwk.Business.Models.WarehouseModel;

namespace Obmeno.DeliveryOrder.Services
{
    public class CompanyServiceManager : ICompanyService
    {
        /// <summary>
        /// Every member forwards to this instance. A null here surfaces as a NullReferenceException
        /// on first use.
        /// </summary>
        private ICompanyService _service;

        public CompanyServiceManager(ICompanyService service)
        {
            _service = service;
        }

        public string Url
        {
            get { return _service.Url; }
            set { _service.Url = value; }
        }

        /// <summary>
        /// Evaluated fresh on each access. Only NetworkAccess.Internet passes, while
        /// ConstrainedInternet, Local, None and Unknown all count as offline.
        /// </summary>
        public bool IsValideNetwork => Connectivity.NetworkAccess == NetworkAccess.Internet;

        public Task<ObservableCollection<WarehouseModel>> GetWarehouseListAsync()
        {
            // Checked before the wrapped call so that no request is started offline. Callers
            // receive the Italian text as Exception.Message.
            if (!IsValideNetwork)
                throw new Exception("Accesso alla rete non disponibile.");

            return _service.GetWarehouseListAsync();
        }

        public Task<ObservableCollection<SystemIndicatorModel>> GetSystemIndicatorsAsync(string indicatorCode)
        {
            if (!IsValideNetwork)
                throw new Exception("Accesso alla rete non disponibile.");

            return _service.GetSystemIndicatorsAsync(indicatorCode);
        }

        public Task<CompanyInfoModel> GetCompanyInfoAsync(string companyCode, string userCode, int workstationId)
        {
            if (!IsValideNetwork)
                throw new Exception("Accesso alla rete non disponibile.");

            return _service.GetCompanyInfoAsync(companyCode, userCode, workstationId);
        }

        public Task<UserModel> GetLoginAsync(string companyCode, string userCode, string password)
        {
            if (!IsValideNetwork)
                throw new Exception("Accesso alla rete non disponibile.");

            return _service.GetLoginAsync(companyCode, userCode, password);
        }

        /// <summary>
        /// The result's IsEmpty is true while its DeliveryGuid is Guid.Empty, which lets callers
        /// tell whether a delivery was found.
        /// </summary>
        public Task<OrderDayModel> GetDeliveryIdAsync(DateTime deliveryDate, string warehouseCode)
        {
            if (!IsValideNetwork)
                throw new Exception("Accesso alla rete non disponibile.");

            return _service.GetDeliveryIdAsync(deliveryDate, warehouseCode);
        }

        public Task<ObservableCollection<CustomerOrderHeaderModel>> GetOrdersByCustomerAsync(Guid deliveryGuid)
        {
            if (!IsValideNetwork)
                throw new Exception("Accesso alla rete non disponibile.");

            return _service.GetOrdersByCustomerAsync(deliveryGuid);
        }

        public Task<CustomerOrderHeaderModel> GetOrderByCustomerAsync(Guid deliveryGuid, Guid orderGuid)
        {
            if (!IsValideNetwork)
                throw new Exception("Accesso alla rete non disponibile.");

            return _service.GetOrderByCustomerAsync(deliveryGuid, orderGuid);
        }

        /// <summary>
        /// This method and GetOrderByItemAsync have no connectivity gate, so offline failures come
        /// from the wrapped service instead of this wrapper's Exception.
        /// </summary>
        public Task<ObservableCollection<ItemOrderHeaderModel>> GetOrdersByItemAsync(Guid deliveryGuid)
        {
            return _service.GetOrdersByItemAsync(deliveryGuid);
        }

        public Task<ItemOrderHeaderModel> GetOrderByItemAsync(Guid deliveryGuid, string warehouseItemCode)
        {
            return _service.GetOrderByItemAsync(deliveryGuid, warehouseItemCode);
        }

        public Task<ObservableCollection<CustomerOrderDetailModel>> GetOrderDetailsByCustomerAsync(Guid deliveryGuid, Guid orderGuid)
        {
            if (!IsValideNetwork)
                throw new Exception("Accesso alla rete non disponibile.");

            return _service.GetOrderDetailsByCustomerAsync(deliveryGuid, orderGuid);
        }

        public Task<ObservableCollection<ItemOrderDetailModel>> GetOrderDetailsByItemAsync(Guid deliveryGuid, string warehouseItemCode)
        {
            if (!IsValideNetwork)
                throw new Exception("Accesso alla rete non disponibile.");

            return _service.GetOrderDetailsByItemAsync(deliveryGuid, warehouseItemCode);
        }

        /// <summary>
        /// Returns OrderDeliverdRowModel items. The gate message here has no trailing period, as in
        /// GetAvailableQuantityDeliveryByBarcode and GetProductSubGroupListAsync, so code matching
        /// the exact text sees two variants.
        /// </summary>
        public Task<ObservableCollection<OrderDeliverdRowModel>> GetDeliveredRowsAsync(Guid deliveryGuid, Guid orderGuid, Guid orderRowGuid)
        {
            if (!IsValideNetwork)
                throw new Exception("Accesso alla rete non disponibile");

            return _service.GetDeliveredRowsAsync(deliveryGuid, orderGuid, orderRowGuid);
        }

        public Task<string[]> AddOrderDetailByBarcode(Guid deliveryGuid, Guid orderGuid, Guid orderRowGuid, string barcode)
        {
            if (!IsValideNetwork)
                throw new Exception("Accesso alla rete non disponibile.");

            return _service.AddOrderDetailByBarcode(deliveryGuid, orderGuid, orderRowGuid, barcode);
        }

        /// <summary>
        /// GoodsQuantity resolves to the framework type through the alias at the top of the file.
        /// </summary>
        public Task<GoodsQuantity> GetQuantityByConversions(string warehouseItemCode, string umCode, decimal quantity)
        {
            if (!IsValideNetwork)
                throw new Exception("Accesso alla rete non disponibile.");

            return _service.GetQuantityByConversions(warehouseItemCode, umCode, quantity);
        }

        /// <summary>
        /// The returned DetailInfoModel has already chosen its availability column from its
        /// calculation field name.
        /// </summary>
        public Task<DetailInfoModel> GetDetailInfoByBarcode(string barcode)
        {
            if (!IsValideNetwork)
                throw new Exception("Accesso alla rete non disponibile.");

            return _service.GetDetailInfoByBarcode(barcode);
        }

        /// <summary>
        /// All ten arguments are forwarded in the same order. The unit, net, pieces, parcels and
        /// pallets match the fields a DetailEditorResultModel carries.
        /// </summary>
        public Task<string[]> AddDeliveryOrderRowByQuantity(Guid deliveryGuid, Guid orderGuid, Guid orderRowGuid, string barcode, decimal goodsQuantity, string umCode, decimal net, int pieces, int parcels, int pallets)
        {
            if (!IsValideNetwork)
                throw new Exception("Accesso alla rete non disponibile.");

            return _service.AddDeliveryOrderRowByQuantity(deliveryGuid, orderGuid, orderRowGuid, barcode, goodsQuantity, umCode, net, pieces, parcels, pallets);
        }

        /// <summary>
        /// The reply is a ServiceResponseModel, whose populated fields depend on which of its
        /// constructors the wrapped service used.
        /// </summary>
        public Task<ServiceResponseModel> TryDeliveryBarcode(Guid deliveryGuid, Guid orderGuid, string barcode)
        {
            if (!IsValideNetwork)
                throw new Exception("Accesso alla rete non disponibile.");

            return _service.TryDeliveryBarcode(deliveryGuid, orderGuid, barcode);
        }

        public Task<WarehouseDocument> CreateWarehouseDocument(Guid deliveryGuid, Guid orderGuid)
        {
            if (!IsValideNetwork)
                throw new Exception("Accesso alla rete non disponibile.");

            return _service.CreateWarehouseDocument(deliveryGuid, orderGuid);
        }

        public Task<ServiceResponseModel> GetDeliveryQuantity(Guid deliveryGuid, Guid orderGuid, Guid orderRowGuid)
        {
            if (!IsValideNetwork)
                throw new Exception("Accesso alla rete non disponibile.");

            return _service.GetDeliveryQuantity(deliveryGuid, orderGuid, orderRowGuid);
        }

        /// <summary>
        /// The reply's RowDeleted flag is set by no ServiceResponseModel constructor, so it stays
        /// false unless the wrapped service assigns it.
        /// </summary>
        public Task<ServiceResponseModel> DeleteDeliveredRow(Guid deliveryGuid, Guid orderGuid, Guid orderRowGuid, Guid rowGuid)
        {
            if (!IsValideNetwork)
                throw new Exception("Accesso alla rete non disponibile.");

            return _service.DeleteDeliveredRow(deliveryGuid, orderGuid, orderRowGuid, rowGuid);
        }

        public Task<CustomerOrderDetailModel> GetOrderDetailByCustomerAsync(Guid deliveryGuid, Guid orderGuid, Guid orderRowGuid)
        {
            if (!IsValideNetwork)
                throw new Exception("Accesso alla rete non disponibile.");

            return _service.GetOrderDetailByCustomerAsync(deliveryGuid, orderGuid, orderRowGuid);
        }

        public Task<ItemOrderDetailModel> GetOrderDetailByItemAsync(Guid deliveryGuid, Guid orderGuid, Guid orderRowGuid)
        {
            if (!IsValideNetwork)
                throw new Exception("Accesso alla rete non disponibile.");

            return _service.GetOrderDetailByItemAsync(deliveryGuid, orderGuid, orderRowGuid);
        }

        public Task<StockInfoModel> GetAvailableQuantityDeliveryByBarcode(string barcode)
        {
            if (!IsValideNetwork)
                throw new Exception("Accesso alla rete non disponibile");

            return _service.GetAvailableQuantityDeliveryByBarcode(barcode);
        }

        /// <summary>
        /// Lists come back as CodeDescriptionModel pairs. The subgroup call below passes its group
        /// code through unchanged.
        /// </summary>
        public Task<ObservableCollection<CodeDescriptionModel>> GetProductGroupListAsync()
        {
            if (!IsValideNetwork)
                throw new Exception("Accesso alla rete non disponibile.");

            return _service.GetProductGroupListAsync();
        }

        public Task<ObservableCollection<CodeDescriptionModel>> GetProductSubGroupListAsync(string productGroupCode)
        {
            if (!IsValideNetwork)
                throw new Exception("Accesso alla rete non disponibile");

            return _service.GetProductSubGroupListAsync(productGroupCode);
        }

        public Task<ObservableCollection<CodeDescriptionModel>> GetProductLineListAsync()
        {
            if (!IsValideNetwork)
                throw new Exception("Accesso alla rete non disponibile.");

            return _service.GetProductLineListAsync();
        }

        public Task<ObservableCollection<CodeDescriptionModel>> GetProductStatisticGroupListAsync()
        {
            if (!IsValideNetwork)
                throw new Exception("Accesso alla rete non disponibile.");

            return _service.GetProductStatisticGroupListAsync();
        }

        public Task<ObservableCollection<WarehouseItemUmModel>> GetUmsByItemAsync(string warehouseItemCode)
        {
            if (!IsValideNetwork)
                throw new Exception("Accesso alla rete non disponibile.");

            return _service.GetUmsByItemAsync(warehouseItemCode);
        }

        public Task<ObservableCollection<UmModel>> GetUmListAsync(string companyCode, string userCode)
        {
            if (!IsValideNetwork)
                throw new Exception("Accesso alla rete non disponibile.");

            return _service.GetUmListAsync(companyCode, userCode);
        }

        /// <summary>
        /// The returned ShelfLoadResponseModel starts with an empty Reasons array unless the
        /// wrapped service replaces it.
        /// </summary>
        public Task<ShelfLoadResponseModel> TryShelfLoad(string shelfBarcode, string traceabilityBarcode)
        {
            if (!IsValideNetwork)
                throw new Exception("Accesso alla rete non disponibile.");

            return _service.TryShelfLoad(shelfBarcode, traceabilityBarcode);
        }
    }
}

/*
 * Declares the asynchronous calls the delivery screens make to the company service, on top of the
 * login, company info and unit calls inherited from ICompanyBaseService. Most order calls take a
 * delivery Guid, which GetDeliveryIdAsync gives for a date and a warehouse code. Within that
 * delivery, an order is picked by its Guid or, in the by-item view, by warehouse item code. A row
 * is picked by its order-row Guid. The aliases fix GoodsQuantity, WarehouseItemUmModel and
 * WarehouseModel to the framework's models.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Obmeno.DeliveryOrder.Models;
using Obmeno.DeliveryOrder.Models.Customer;
using Obmeno.DeliveryOrder.Models.Item;
using Obmeno.Fwk.Business.Models;
using Obmeno.Fwk.Business.Services;
using GoodsQuantity = Obmeno.Fwk.Business.Models.GoodsQuantity;
using WarehouseItemUmModel = Obmeno.Fwk.Business.Models.WarehouseItemUmModel;
using WarehouseModel = Obmeno.Fwk.Business.Models.WarehouseModel;

namespace Obmeno.DeliveryOrder.Services
{
    /// <summary>
    /// The company's services the delivery app calls: the framework's login, company info and
    /// units, plus warehouses, delivery orders by customer and by item, delivered rows, stock and
    /// the lists of the settings pages.
    /// </summary>
    public interface ICompanyService : ICompanyBaseService
    {
        Task<ObservableCollection<WarehouseModel>> GetWarehouseListAsync();
        /// <summary>
        /// The orders settings pages pass "ind_tipovisual_ordimp" for the filter modes and
        /// "ind_sortingordimp_bycustomer" for the sort modes, then select one returned item by
        /// matching its Code.
        /// </summary>
        Task<ObservableCollection<SystemIndicatorModel>> GetSystemIndicatorsAsync(string indicatorCode);
        /// <summary>
        /// The item list treats a result whose IsEmpty is true as a day without delivery and asks
        /// for no orders then; otherwise the result's DeliveryGuid keys the by-item calls.
        /// </summary>
        Task<OrderDayModel> GetDeliveryIdAsync(DateTime deliveryDate, string warehouseCode);
        Task<ObservableCollection<CustomerOrderHeaderModel>> GetOrdersByCustomerAsync(Guid deliveryGuid);
        Task<CustomerOrderHeaderModel> GetOrderByCustomerAsync(Guid deliveryGuid, Guid orderGuid);
        Task<ObservableCollection<ItemOrderHeaderModel>> GetOrdersByItemAsync(Guid deliveryGuid);
        /// <summary>
        /// The item list calls this each time an item's orders page closes, and copies only
        /// DeliveryQuantity from the result onto the row it already shows.
        /// </summary>
        Task<ItemOrderHeaderModel> GetOrderByItemAsync(Guid deliveryGuid, string warehouseItemCode);
        Task<ObservableCollection<CustomerOrderDetailModel>> GetOrderDetailsByCustomerAsync(Guid deliveryGuid, Guid orderGuid);
        Task<ObservableCollection<ItemOrderDetailModel>> GetOrderDetailsByItemAsync(Guid deliveryGuid, string warehouseItemCode);
        Task<ObservableCollection<OrderDeliverdRowModel>> GetDeliveredRowsAsync(Guid deliveryGuid, Guid orderGuid, Guid orderRowGuid);
        Task<string[]> AddOrderDetailByBarcode(Guid deliveryGuid, Guid orderGuid, Guid orderRowGuid, string barcode);
        Task<GoodsQuantity> GetQuantityByConversions(string warehouseItemCode, string umCode, decimal quantity);
        Task<DetailInfoModel> GetDetailInfoByBarcode(string barcode);
        Task<string[]> AddDeliveryOrderRowByQuantity(Guid deliveryGuid, Guid orderGuid, Guid orderRowGuid, string barcode, decimal goodsQuantity, string umCode, decimal net, int pieces, int parcels, int pallets);
        Task<ServiceResponseModel> TryDeliveryBarcode(Guid deliveryGuid, Guid orderGuid, string barcode);
        Task<WarehouseDocument> CreateWarehouseDocument(Guid deliveryGuid, Guid orderGuid);
        Task<ServiceResponseModel> GetDeliveryQuantity(Guid deliveryGuid, Guid orderGuid, Guid orderRowGuid);
        Task<ServiceResponseModel> DeleteDeliveredRow(Guid deliveryGuid, Guid orderGuid, Guid orderRowGuid, Guid rowGuid);
        Task<CustomerOrderDetailModel> GetOrderDetailByCustomerAsync(Guid deliveryGuid, Guid orderGuid, Guid orderRowGuid);
        Task<ItemOrderDetailModel> GetOrderDetailByItemAsync(Guid deliveryGuid, Guid orderGuid, Guid orderRowGuid);
        Task<StockInfoModel> GetAvailableQuantityDeliveryByBarcode(string barcode);
        Task<ObservableCollection<CodeDescriptionModel>> GetProductGroupListAsync();
        /// <summary>
        /// Sub-groups are listed per product group code.
        /// </summary>
        Task<ObservableCollection<CodeDescriptionModel>> GetProductSubGroupListAsync(string productGroupCode);
        Task<ObservableCollection<CodeDescriptionModel>> GetProductLineListAsync();
        Task<ObservableCollection<CodeDescriptionModel>> GetProductStatisticGroupListAsync();
        Task<ObservableCollection<WarehouseItemUmModel>> GetUmsByItemAsync(string warehouseItemCode);
        Task<ShelfLoadResponseModel> TryShelfLoad(string shelfBarcode, string traceabilityBarcode);
    }
}

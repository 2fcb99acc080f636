namespace Obmeno.DeliveryOrder.Droid.ASMXOrderWebService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Data;
    
    
    /// <summary>
    ///Represents a SOAP endpoint.
    ///</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ObmenoOrdersDeliveryServiceSoap", Namespace="http://webservices.mobile.obmeno.melvaro.com/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BusinessEntityBase))]
    public class ObmenoOrdersDeliveryService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback TryDeliveryBarcodeOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddDeliveryOrderRowOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddDeliveryOrderRowByQuantityOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddDeliveryOrderRowByBarcodeOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetWarehousesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDeliveryIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDeliveryQuantityOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDeliveryOrderOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOrderDetailByCustomerOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOrderDetailByItemOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDeliveredRowsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOrderRowToDeliveryOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteDeliveredRowOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDeliveryOrderByCustomerOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDeliveryOrderByCustomerByIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDeliveryOrderByCustomerItemsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDeliveryOrderByCustomerItemsByRackOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDeliveryOrdersByItemOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDeliveryOrderByItemOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDeliveryOrderByItemItemsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSSCCOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPalletsByDateOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetGoodsQuantityByBarcodeOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAvailableQuantityDeliveryByBarcodeOperationCompleted;
        
        private System.Threading.SendOrPostCallback PrintPalletsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetQuantityByConversionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTraceabilityBarcodeOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeliveryOrderToDocumentSalesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDetailInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUmsByItemOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public ObmenoOrdersDeliveryService() {
            this.Url = "http://203.0.113.16:45000/ObmenoOrdersDeliveryService.asmx";
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event TryDeliveryBarcodeCompletedEventHandler TryDeliveryBarcodeCompleted;
        
        public event AddDeliveryOrderRowCompletedEventHandler AddDeliveryOrderRowCompleted;
        
        public event AddDeliveryOrderRowByQuantityCompletedEventHandler AddDeliveryOrderRowByQuantityCompleted;
        
        public event AddDeliveryOrderRowByBarcodeCompletedEventHandler AddDeliveryOrderRowByBarcodeCompleted;
        
        public event GetWarehousesCompletedEventHandler GetWarehousesCompleted;
        
        public event GetDeliveryIdCompletedEventHandler GetDeliveryIdCompleted;
        
        public event GetDeliveryQuantityCompletedEventHandler GetDeliveryQuantityCompleted;
        
        public event GetDeliveryOrderCompletedEventHandler GetDeliveryOrderCompleted;
        
        public event GetOrderDetailByCustomerCompletedEventHandler GetOrderDetailByCustomerCompleted;
        
        public event GetOrderDetailByItemCompletedEventHandler GetOrderDetailByItemCompleted;
        
        public event GetDeliveredRowsCompletedEventHandler GetDeliveredRowsCompleted;
        
        public event GetOrderRowToDeliveryCompletedEventHandler GetOrderRowToDeliveryCompleted;
        
        public event DeleteDeliveredRowCompletedEventHandler DeleteDeliveredRowCompleted;
        
        public event GetDeliveryOrderByCustomerCompletedEventHandler GetDeliveryOrderByCustomerCompleted;
        
        public event GetDeliveryOrderByCustomerByIdCompletedEventHandler GetDeliveryOrderByCustomerByIdCompleted;
        
        public event GetDeliveryOrderByCustomerItemsCompletedEventHandler GetDeliveryOrderByCustomerItemsCompleted;
        
        public event GetDeliveryOrderByCustomerItemsByRackCompletedEventHandler GetDeliveryOrderByCustomerItemsByRackCompleted;
        
        public event GetDeliveryOrdersByItemCompletedEventHandler GetDeliveryOrdersByItemCompleted;
        
        public event GetDeliveryOrderByItemCompletedEventHandler GetDeliveryOrderByItemCompleted;
        
        public event GetDeliveryOrderByItemItemsCompletedEventHandler GetDeliveryOrderByItemItemsCompleted;
        
        public event GetSSCCCompletedEventHandler GetSSCCCompleted;
        
        public event GetPalletsByDateCompletedEventHandler GetPalletsByDateCompleted;
        
        public event GetGoodsQuantityByBarcodeCompletedEventHandler GetGoodsQuantityByBarcodeCompleted;
        
        public event GetAvailableQuantityDeliveryByBarcodeCompletedEventHandler GetAvailableQuantityDeliveryByBarcodeCompleted;
        
        public event PrintPalletsCompletedEventHandler PrintPalletsCompleted;
        
        public event GetQuantityByConversionsCompletedEventHandler GetQuantityByConversionsCompleted;
        
        public event GetTraceabilityBarcodeCompletedEventHandler GetTraceabilityBarcodeCompleted;
        
        public event DeliveryOrderToDocumentSalesCompletedEventHandler DeliveryOrderToDocumentSalesCompleted;
        
        public event GetDetailInfoCompletedEventHandler GetDetailInfoCompleted;
        
        public event GetUmsByItemCompletedEventHandler GetUmsByItemCompleted;

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.mobile.obmeno.melvaro.com/TryDeliveryBarcode", RequestNamespace="http://webservices.mobile.obmeno.melvaro.com/", ResponseNamespace="http://webservices.mobile.obmeno.melvaro.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool TryDeliveryBarcode(string companyCode, string userCode, int workstationId, System.Guid deliveryGuid, System.Guid orderGuid, string barcodeString, out System.Guid orderRowGuid, out string[] exceptionList) {
            object[] results = this.Invoke("TryDeliveryBarcode", new object[] {
                        companyCode,
                        userCode,
                        workstationId,
                        deliveryGuid,
                        orderGuid,
                        barcodeString});
            orderRowGuid = ((System.Guid)(results[1]));
            exceptionList = ((string[])(results[2]));
            return ((bool)(results[0]));
        }
        
        public void TryDeliveryBarcodeAsync(string companyCode, string userCode, int workstationId, System.Guid deliveryGuid, System.Guid orderGuid, string barcodeString) {
            this.TryDeliveryBarcodeAsync(companyCode, userCode, workstationId, deliveryGuid, orderGuid, barcodeString, null);
        }
        
        public void TryDeliveryBarcodeAsync(string companyCode, string userCode, int workstationId, System.Guid deliveryGuid, System.Guid orderGuid, string barcodeString, object userState) {
            if ((this.TryDeliveryBarcodeOperationCompleted == null)) {
                this.TryDeliveryBarcodeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTryDeliveryBarcodeOperationCompleted);
            }
            this.InvokeAsync("TryDeliveryBarcode", new object[] {
                        companyCode,
                        userCode,
                        workstationId,
                        deliveryGuid,
                        orderGuid,
                        barcodeString}, this.TryDeliveryBarcodeOperationCompleted, userState);
        }
        
        private void OnTryDeliveryBarcodeOperationCompleted(object arg) {
            if ((this.TryDeliveryBarcodeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TryDeliveryBarcodeCompleted(this, new TryDeliveryBarcodeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.mobile.obmeno.melvaro.com/AddDeliveryOrderRow", RequestNamespace="http://webservices.mobile.obmeno.melvaro.com/", ResponseNamespace="http://webservices.mobile.obmeno.melvaro.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("exceptionList")]
        public string[] AddDeliveryOrderRow(string companyCode, string userCode, int workstationId, System.Guid deliveryGuid, System.Guid orderGuid, System.Guid orderRowGuid, System.Guid deliveryRowGuid, string barcodeString, decimal goodsQuantity, string unitMeasureCode, string barcodeLocation, string sscc, string barcodeLog) {
            object[] results = this.Invoke("AddDeliveryOrderRow", new object[] {
                        companyCode,
                        userCode,
                        workstationId,
                        deliveryGuid,
                        orderGuid,
                        orderRowGuid,
                        deliveryRowGuid,
                        barcodeString,
                        goodsQuantity,
                        unitMeasureCode,
                        barcodeLocation,
                        sscc,
                        barcodeLog});
            return ((string[])(results[0]));
        }
        
        public void AddDeliveryOrderRowAsync(string companyCode, string userCode, int workstationId, System.Guid deliveryGuid, System.Guid orderGuid, System.Guid orderRowGuid, System.Guid deliveryRowGuid, string barcodeString, decimal goodsQuantity, string unitMeasureCode, string barcodeLocation, string sscc, string barcodeLog) {
            this.AddDeliveryOrderRowAsync(companyCode, userCode, workstationId, deliveryGuid, orderGuid, orderRowGuid, deliveryRowGuid, barcodeString, goodsQuantity, unitMeasureCode, barcodeLocation, sscc, barcodeLog, null);
        }
        
        public void AddDeliveryOrderRowAsync(string companyCode, string userCode, int workstationId, System.Guid deliveryGuid, System.Guid orderGuid, System.Guid orderRowGuid, System.Guid deliveryRowGuid, string barcodeString, decimal goodsQuantity, string unitMeasureCode, string barcodeLocation, string sscc, string barcodeLog, object userState) {
            if ((this.AddDeliveryOrderRowOperationCompleted == null)) {
                this.AddDeliveryOrderRowOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddDeliveryOrderRowOperationCompleted);
            }
            this.InvokeAsync("AddDeliveryOrderRow", new object[] {
                        companyCode,
                        userCode,
                        workstationId,
                        deliveryGuid,
                        orderGuid,
                        orderRowGuid,
                        deliveryRowGuid,
                        barcodeString,
                        goodsQuantity,
                        unitMeasureCode,
                        barcodeLocation,
                        sscc,
                        barcodeLog}, this.AddDeliveryOrderRowOperationCompleted, userState);
        }
        
        private void OnAddDeliveryOrderRowOperationCompleted(object arg) {
            if ((this.AddDeliveryOrderRowCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddDeliveryOrderRowCompleted(this, new AddDeliveryOrderRowCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.mobile.obmeno.melvaro.com/AddDeliveryOrderRowByQuantity", RequestNamespace="http://webservices.mobile.obmeno.melvaro.com/", ResponseNamespace="http://webservices.mobile.obmeno.melvaro.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("exceptionList")]
        public string[] AddDeliveryOrderRowByQuantity(string companyCode, string userCode, int workstationId, System.Guid deliveryGuid, System.Guid orderGuid, System.Guid orderRowGuid, System.Guid deliveryRowGuid, string barcode, decimal goodsQuantity, string unitMeasureCode, decimal net, int pieces, int parcels, int pallets, string sscc) {
            object[] results = this.Invoke("AddDeliveryOrderRowByQuantity", new object[] {
                        companyCode,
                        userCode,
                        workstationId,
                        deliveryGuid,
                        orderGuid,
                        orderRowGuid,
                        deliveryRowGuid,
                        barcode,
                        goodsQuantity,
                        unitMeasureCode,
                        net,
                        pieces,
                        parcels,
                        pallets,
                        sscc});
            return ((string[])(results[0]));
        }
        
        public void AddDeliveryOrderRowByQuantityAsync(string companyCode, string userCode, int workstationId, System.Guid deliveryGuid, System.Guid orderGuid, System.Guid orderRowGuid, System.Guid deliveryRowGuid, string barcode, decimal goodsQuantity, string unitMeasureCode, decimal net, int pieces, int parcels, int pallets, string sscc) {
            this.AddDeliveryOrderRowByQuantityAsync(companyCode, userCode, workstationId, deliveryGuid, orderGuid, orderRowGuid, deliveryRowGuid, barcode, goodsQuantity, unitMeasureCode, net, pieces, parcels, pallets, sscc, null);
        }
        
        public void AddDeliveryOrderRowByQuantityAsync(string companyCode, string userCode, int workstationId, System.Guid deliveryGuid, System.Guid orderGuid, System.Guid orderRowGuid, System.Guid deliveryRowGuid, string barcode, decimal goodsQuantity, string unitMeasureCode, decimal net, int pieces, int parcels, int pallets, string sscc, object userState) {
            if ((this.AddDeliveryOrderRowByQuantityOperationCompleted == null)) {
                this.AddDeliveryOrderRowByQuantityOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddDeliveryOrderRowByQuantityOperationCompleted);
            }
            this.InvokeAsync("AddDeliveryOrderRowByQuantity", new object[] {
                        companyCode,
                        userCode,
                        workstationId,
                        deliveryGuid,
                        orderGuid,
                        orderRowGuid,
                        deliveryRowGuid,
                        barcode,
                        goodsQuantity,
                        unitMeasureCode,
                        net,
                        pieces,
                        parcels,
                        pallets,
                        sscc}, this.AddDeliveryOrderRowByQuantityOperationCompleted, userState);
        }
        
        private void OnAddDeliveryOrderRowByQuantityOperationCompleted(object arg) {
            if ((this.AddDeliveryOrderRowByQuantityCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddDeliveryOrderRowByQuantityCompleted(this, new AddDeliveryOrderRowByQuantityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.mobile.obmeno.melvaro.com/AddDeliveryOrderRowByBarcode", RequestNamespace="http://webservices.mobile.obmeno.melvaro.com/", ResponseNamespace="http://webservices.mobile.obmeno.melvaro.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("exceptionList")]
        public string[] AddDeliveryOrderRowByBarcode(string companyCode, string userCode, int workstationId, System.Guid deliveryGuid, System.Guid orderGuid, System.Guid orderRowGuid, string barcodeString) {
            object[] results = this.Invoke("AddDeliveryOrderRowByBarcode", new object[] {
                        companyCode,
                        userCode,
                        workstationId,
                        deliveryGuid,
                        orderGuid,
                        orderRowGuid,
                        barcodeString});
            return ((string[])(results[0]));
        }
        
        public void AddDeliveryOrderRowByBarcodeAsync(string companyCode, string userCode, int workstationId, System.Guid deliveryGuid, System.Guid orderGuid, System.Guid orderRowGuid, string barcodeString) {
            this.AddDeliveryOrderRowByBarcodeAsync(companyCode, userCode, workstationId, deliveryGuid, orderGuid, orderRowGuid, barcodeString, null);
        }
        
        public void AddDeliveryOrderRowByBarcodeAsync(string companyCode, string userCode, int workstationId, System.Guid deliveryGuid, System.Guid orderGuid, System.Guid orderRowGuid, string barcodeString, object userState) {
            if ((this.AddDeliveryOrderRowByBarcodeOperationCompleted == null)) {
                this.AddDeliveryOrderRowByBarcodeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddDeliveryOrderRowByBarcodeOperationCompleted);
            }
            this.InvokeAsync("AddDeliveryOrderRowByBarcode", new object[] {
                        companyCode,
                        userCode,
                        workstationId,
                        deliveryGuid,
                        orderGuid,
                        orderRowGuid,
                        barcodeString}, this.AddDeliveryOrderRowByBarcodeOperationCompleted, userState);
        }
        
        private void OnAddDeliveryOrderRowByBarcodeOperationCompleted(object arg) {
            if ((this.AddDeliveryOrderRowByBarcodeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddDeliveryOrderRowByBarcodeCompleted(this, new AddDeliveryOrderRowByBarcodeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.mobile.obmeno.melvaro.com/GetWarehouses", RequestNamespace="http://webservices.mobile.obmeno.melvaro.com/", ResponseNamespace="http://webservices.mobile.obmeno.melvaro.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetWarehouses(string companyCode, string userCode) {
            object[] results = this.Invoke("GetWarehouses", new object[] {
                        companyCode,
                        userCode});
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void GetWarehousesAsync(string companyCode, string userCode) {
            this.GetWarehousesAsync(companyCode, userCode, null);
        }
        
        public void GetWarehousesAsync(string companyCode, string userCode, object userState) {
            if ((this.GetWarehousesOperationCompleted == null)) {
                this.GetWarehousesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetWarehousesOperationCompleted);
            }
            this.InvokeAsync("GetWarehouses", new object[] {
                        companyCode,
                        userCode}, this.GetWarehousesOperationCompleted, userState);
        }
        
        private void OnGetWarehousesOperationCompleted(object arg) {
            if ((this.GetWarehousesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetWarehousesCompleted(this, new GetWarehousesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.mobile.obmeno.melvaro.com/GetDeliveryId", RequestNamespace="http://webservices.mobile.obmeno.melvaro.com/", ResponseNamespace="http://webservices.mobile.obmeno.melvaro.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Guid GetDeliveryId(string companyCode, string userCode, System.DateTime deliveryDate, string warehouseCode) {
            object[] results = this.Invoke("GetDeliveryId", new object[] {
                        companyCode,
                        userCode,
                        deliveryDate,
                        warehouseCode});
            return ((System.Guid)(results[0]));
        }
        
        public void GetDeliveryIdAsync(string companyCode, string userCode, System.DateTime deliveryDate, string warehouseCode) {
            this.GetDeliveryIdAsync(companyCode, userCode, deliveryDate, warehouseCode, null);
        }
        
        public void GetDeliveryIdAsync(string companyCode, string userCode, System.DateTime deliveryDate, string warehouseCode, object userState) {
            if ((this.GetDeliveryIdOperationCompleted == null)) {
                this.GetDeliveryIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDeliveryIdOperationCompleted);
            }
            this.InvokeAsync("GetDeliveryId", new object[] {
                        companyCode,
                        userCode,
                        deliveryDate,
                        warehouseCode}, this.GetDeliveryIdOperationCompleted, userState);
        }
        
        private void OnGetDeliveryIdOperationCompleted(object arg) {
            if ((this.GetDeliveryIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDeliveryIdCompleted(this, new GetDeliveryIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.mobile.obmeno.melvaro.com/GetDeliveryQuantity", RequestNamespace="http://webservices.mobile.obmeno.melvaro.com/", ResponseNamespace="http://webservices.mobile.obmeno.melvaro.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public decimal GetDeliveryQuantity(string companyCode, string userCode, System.Guid deliveryGuid, System.Guid orderGuid, System.Guid orderRowGuid) {
            object[] results = this.Invoke("GetDeliveryQuantity", new object[] {
                        companyCode,
                        userCode,
                        deliveryGuid,
                        orderGuid,
                        orderRowGuid});
            return ((decimal)(results[0]));
        }
        
        public void GetDeliveryQuantityAsync(string companyCode, string userCode, System.Guid deliveryGuid, System.Guid orderGuid, System.Guid orderRowGuid) {
            this.GetDeliveryQuantityAsync(companyCode, userCode, deliveryGuid, orderGuid, orderRowGuid, null);
        }
        
        public void GetDeliveryQuantityAsync(string companyCode, string userCode, System.Guid deliveryGuid, System.Guid orderGuid, System.Guid orderRowGuid, object userState) {
            if ((this.GetDeliveryQuantityOperationCompleted == null)) {
                this.GetDeliveryQuantityOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDeliveryQuantityOperationCompleted);
            }
            this.InvokeAsync("GetDeliveryQuantity", new object[] {
                        companyCode,
                        userCode,
                        deliveryGuid,
                        orderGuid,
                        orderRowGuid}, this.GetDeliveryQuantityOperationCompleted, userState);
        }
        
        private void OnGetDeliveryQuantityOperationCompleted(object arg) {
            if ((this.GetDeliveryQuantityCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDeliveryQuantityCompleted(this, new GetDeliveryQuantityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.mobile.obmeno.melvaro.com/GetDeliveryOrder", RequestNamespace="http://webservices.mobile.obmeno.melvaro.com/", ResponseNamespace="http://webservices.mobile.obmeno.melvaro.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetDeliveryOrder(string companyCode, string userCode, System.Guid deliveryGuid, System.Guid orderGuid, System.Guid orderRowGuid) {
            object[] results = this.Invoke("GetDeliveryOrder", new object[] {
                        companyCode,
                        userCode,
                        deliveryGuid,
                        orderGuid,
                        orderRowGuid});
            return ((System.Data.DataSet)(results[0]));
        }
        
        public void GetDeliveryOrderAsync(string companyCode, string userCode, System.Guid deliveryGuid, System.Guid orderGuid, System.Guid orderRowGuid) {
            this.GetDeliveryOrderAsync(companyCode, userCode, deliveryGuid, orderGuid, orderRowGuid, null);
        }
        
        public void GetDeliveryOrderAsync(string companyCode, string userCode, System.Guid deliveryGuid, System.Guid orderGuid, System.Guid orderRowGuid, object userState) {
            if ((this.GetDeliveryOrderOperationCompleted == null)) {
                this.GetDeliveryOrderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDeliveryOrderOperationCompleted);
            }
            this.InvokeAsync("GetDeliveryOrder", new object[] {
                        companyCode,
                        userCode,
                        deliveryGuid,
                        orderGuid,
                        orderRowGuid}, this.GetDeliveryOrderOperationCompleted, userState);
        }
        
        private void OnGetDeliveryOrderOperationCompleted(object arg) {
            if ((this.GetDeliveryOrderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDeliveryOrderCompleted(this, new GetDeliveryOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.mobile.obmeno.melvaro.com/GetOrderDetailByCustomer", RequestNamespace="http://webservices.mobile.obmeno.melvaro.com/", ResponseNamespace="http://webservices.mobile.obmeno.melvaro.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetOrderDetailByCustomer(string companyCode, string userCode, System.Guid deliveryGuid, System.Guid orderGuid, System.Guid orderRowGuid) {
            object[] results = this.Invoke("GetOrderDetailByCustomer", new object[] {
                        companyCode,
                        userCode,
                        deliveryGuid,
                        orderGuid,
                        orderRowGuid});
            return ((System.Data.DataSet)(results[0]));
        }
        
        public void GetOrderDetailByCustomerAsync(string companyCode, string userCode, System.Guid deliveryGuid, System.Guid orderGuid, System.Guid orderRowGuid) {
            this.GetOrderDetailByCustomerAsync(companyCode, userCode, deliveryGuid, orderGuid, orderRowGuid, null);
        }
        
        public void GetOrderDetailByCustomerAsync(string companyCode, string userCode, System.Guid deliveryGuid, System.Guid orderGuid, System.Guid orderRowGuid, object userState) {
            if ((this.GetOrderDetailByCustomerOperationCompleted == null)) {
                this.GetOrderDetailByCustomerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetOrderDetailByCustomerOperationCompleted);
            }
            this.InvokeAsync("GetOrderDetailByCustomer", new object[] {
                        companyCode,
                        userCode,
                        deliveryGuid,
                        orderGuid,
                        orderRowGuid}, this.GetOrderDetailByCustomerOperationCompleted, userState);
        }
        
        private void OnGetOrderDetailByCustomerOperationCompleted(object arg) {
            if ((this.GetOrderDetailByCustomerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetOrderDetailByCustomerCompleted(this, new GetOrderDetailByCustomerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.mobile.obmeno.melvaro.com/GetOrderDetailByItem", RequestNamespace="http://webservices.mobile.obmeno.melvaro.com/", ResponseNamespace="http://webservices.mobile.obmeno.melvaro.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetOrderDetailByItem(string companyCode, string userCode, System.Guid deliveryGuid, System.Guid orderGuid, System.Guid orderRowGuid) {
            object[] results = this.Invoke("GetOrderDetailByItem", new object[] {
                        companyCode,
                        userCode,
                        deliveryGuid,
                        orderGuid,
                        orderRowGuid});
            return ((System.Data.DataSet)(results[0]));
        }
        
        public void GetOrderDetailByItemAsync(string companyCode, string userCode, System.Guid deliveryGuid, System.Guid orderGuid, System.Guid orderRowGuid) {
            this.GetOrderDetailByItemAsync(companyCode, userCode, deliveryGuid, orderGuid, orderRowGuid, null);
        }
        
        public void GetOrderDetailByItemAsync(string companyCode, string userCode, System.Guid deliveryGuid, System.Guid orderGuid, System.Guid orderRowGuid, object userState) {
            if ((this.GetOrderDetailByItemOperationCompleted == null)) {
                this.GetOrderDetailByItemOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetOrderDetailByItemOperationCompleted);
            }
            this.InvokeAsync("GetOrderDetailByItem", new object[] {
                        companyCode,
                        userCode,
                        deliveryGuid,
                        orderGuid,
                        orderRowGuid}, this.GetOrderDetailByItemOperationCompleted, userState);
        }
        
        private void OnGetOrderDetailByItemOperationCompleted(object arg) {
            if ((this.GetOrderDetailByItemCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetOrderDetailByItemCompleted(this, new GetOrderDetailByItemCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.mobile.obmeno.melvaro.com/GetDeliveredRows", RequestNamespace="http://webservices.mobile.obmeno.melvaro.com/", ResponseNamespace="http://webservices.mobile.obmeno.melvaro.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetDeliveredRows(string companyCode, string userCode, int workstationId, System.Guid deliveryGuid, System.Guid orderGuid, System.Guid orderRowGuid) {
            object[] results = this.Invoke("GetDeliveredRows", new object[] {
                        companyCode,
                        userCode,
                        workstationId,
                        deliveryGuid,
                        orderGuid,
                        orderRowGuid});
            return ((System.Data.DataSet)(results[0]));
        }
        
        public void GetDeliveredRowsAsync(string companyCode, string userCode, int workstationId, System.Guid deliveryGuid, System.Guid orderGuid, System.Guid orderRowGuid) {
            this.GetDeliveredRowsAsync(companyCode, userCode, workstationId, deliveryGuid, orderGuid, orderRowGuid, null);
        }
        
        public void GetDeliveredRowsAsync(string companyCode, string userCode, int workstationId, System.Guid deliveryGuid, System.Guid orderGuid, System.Guid orderRowGuid, object userState) {
            if ((this.GetDeliveredRowsOperationCompleted == null)) {
                this.GetDeliveredRowsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDeliveredRowsOperationCompleted);
            }
            this.InvokeAsync("GetDeliveredRows", new object[] {
                        companyCode,
                        userCode,
                        workstationId,
                        deliveryGuid,
                        orderGuid,
                        orderRowGuid}, this.GetDeliveredRowsOperationCompleted, userState);
        }
        
        private void OnGetDeliveredRowsOperationCompleted(object arg) {
            if ((this.GetDeliveredRowsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDeliveredRowsCompleted(this, new GetDeliveredRowsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.mobile.obmeno.melvaro.com/GetOrderRowToDelivery", RequestNamespace="http://webservices.mobile.obmeno.melvaro.com/", ResponseNamespace="http://webservices.mobile.obmeno.melvaro.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Guid GetOrderRowToDelivery(string companyCode, string userCode, int workstationId, System.Guid deliveryGuid, System.Guid orderGuid, string barcode) {
            object[] results = this.Invoke("GetOrderRowToDelivery", new object[] {
                        companyCode,
                        userCode,
                        workstationId,
                        deliveryGuid,
                        orderGuid,
                        barcode});
            return ((System.Guid)(results[0]));
        }
        
        public void GetOrderRowToDeliveryAsync(string companyCode, string userCode, int workstationId, System.Guid deliveryGuid, System.Guid orderGuid, string barcode) {
            this.GetOrderRowToDeliveryAsync(companyCode, userCode, workstationId, deliveryGuid, orderGuid, barcode, null);
        }
        
        public void GetOrderRowToDeliveryAsync(string companyCode, string userCode, int workstationId, System.Guid deliveryGuid, System.Guid orderGuid, string barcode, object userState) {
            if ((this.GetOrderRowToDeliveryOperationCompleted == null)) {
                this.GetOrderRowToDeliveryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetOrderRowToDeliveryOperationCompleted);
            }
            this.InvokeAsync("GetOrderRowToDelivery", new object[] {
                        companyCode,
                        userCode,
                        workstationId,
                        deliveryGuid,
                        orderGuid,
                        barcode}, this.GetOrderRowToDeliveryOperationCompleted, userState);
        }
        
        private void OnGetOrderRowToDeliveryOperationCompleted(object arg) {
            if ((this.GetOrderRowToDeliveryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetOrderRowToDeliveryCompleted(this, new GetOrderRowToDeliveryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.mobile.obmeno.melvaro.com/DeleteDeliveredRow", RequestNamespace="http://webservices.mobile.obmeno.melvaro.com/", ResponseNamespace="http://webservices.mobile.obmeno.melvaro.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int DeleteDeliveredRow(string companyCode, string userCode, System.Guid deliveryGuid, System.Guid orderGuid, System.Guid orderRowGuid, System.Guid rowGuid) {
            object[] results = this.Invoke("DeleteDeliveredRow", new object[] {
                        companyCode,
                        userCode,
                        deliveryGuid,
                        orderGuid,
                        orderRowGuid,
                        rowGuid});
            return ((int)(results[0]));
        }
        
        public void DeleteDeliveredRowAsync(string companyCode, string userCode, System.Guid deliveryGuid, System.Guid orderGuid, System.Guid orderRowGuid, System.Guid rowGuid) {
            this.DeleteDeliveredRowAsync(companyCode, userCode, deliveryGuid, orderGuid, orderRowGuid, rowGuid, null);
        }
        
        public void DeleteDeliveredRowAsync(string companyCode, string userCode, System.Guid deliveryGuid, System.Guid orderGuid, System.Guid orderRowGuid, System.Guid rowGuid, object userState) {
            if ((this.DeleteDeliveredRowOperationCompleted == null)) {
                this.DeleteDeliveredRowOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteDeliveredRowOperationCompleted);
            }
            this.InvokeAsync("DeleteDeliveredRow", new object[] {
                        companyCode,
                        userCode,
                        deliveryGuid,
                        orderGuid,
                        orderRowGuid,
                        rowGuid}, this.DeleteDeliveredRowOperationCompleted, userState);
        }
        
        private void OnDeleteDeliveredRowOperationCompleted(object arg) {
            if ((this.DeleteDeliveredRowCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteDeliveredRowCompleted(this, new DeleteDeliveredRowCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.mobile.obmeno.melvaro.com/GetDeliveryOrderByCustomer", RequestNamespace="http://webservices.mobile.obmeno.melvaro.com/", ResponseNamespace="http://webservices.mobile.obmeno.melvaro.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetDeliveryOrderByCustomer(string companyCode, string userCode, System.Guid deliveryGuid) {
            object[] results = this.Invoke("GetDeliveryOrderByCustomer", new object[] {
                        companyCode,
                        userCode,
                        deliveryGuid});
            return ((System.Data.DataSet)(results[0]));
        }
        
        public void GetDeliveryOrderByCustomerAsync(string companyCode, string userCode, System.Guid deliveryGuid) {
            this.GetDeliveryOrderByCustomerAsync(companyCode, userCode, deliveryGuid, null);
        }
        
        public void GetDeliveryOrderByCustomerAsync(string companyCode, string userCode, System.Guid deliveryGuid, object userState) {
            if ((this.GetDeliveryOrderByCustomerOperationCompleted == null)) {
                this.GetDeliveryOrderByCustomerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDeliveryOrderByCustomerOperationCompleted);
            }
            this.InvokeAsync("GetDeliveryOrderByCustomer", new object[] {
                        companyCode,
                        userCode,
                        deliveryGuid}, this.GetDeliveryOrderByCustomerOperationCompleted, userState);
        }
        
        private void OnGetDeliveryOrderByCustomerOperationCompleted(object arg) {
            if ((this.GetDeliveryOrderByCustomerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDeliveryOrderByCustomerCompleted(this, new GetDeliveryOrderByCustomerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.mobile.obmeno.melvaro.com/GetDeliveryOrderByCustomerById", RequestNamespace="http://webservices.mobile.obmeno.melvaro.com/", ResponseNamespace="http://webservices.mobile.obmeno.melvaro.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetDeliveryOrderByCustomerById(string companyCode, string userCode, System.Guid deliveryGuid, System.Guid orderGuid) {
            object[] results = this.Invoke("GetDeliveryOrderByCustomerById", new object[] {
                        companyCode,
                        userCode,
                        deliveryGuid,
                        orderGuid});
            return ((System.Data.DataSet)(results[0]));
        }
        
        public void GetDeliveryOrderByCustomerByIdAsync(string companyCode, string userCode, System.Guid deliveryGuid, System.Guid orderGuid) {
            this.GetDeliveryOrderByCustomerByIdAsync(companyCode, userCode, deliveryGuid, orderGuid, null);
        }
        
        public void GetDeliveryOrderByCustomerByIdAsync(string companyCode, string userCode, System.Guid deliveryGuid, System.Guid orderGuid, object userState) {
            if ((this.GetDeliveryOrderByCustomerByIdOperationCompleted == null)) {
                this.GetDeliveryOrderByCustomerByIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDeliveryOrderByCustomerByIdOperationCompleted);
            }
            this.InvokeAsync("GetDeliveryOrderByCustomerById", new object[] {
                        companyCode,
                        userCode,
                        deliveryGuid,
                        orderGuid}, this.GetDeliveryOrderByCustomerByIdOperationCompleted, userState);
        }
        
        private void OnGetDeliveryOrderByCustomerByIdOperationCompleted(object arg) {
            if ((this.GetDeliveryOrderByCustomerByIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDeliveryOrderByCustomerByIdCompleted(this, new GetDeliveryOrderByCustomerByIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.mobile.obmeno.melvaro.com/GetDeliveryOrderByCustomerItems", RequestNamespace="http://webservices.mobile.obmeno.melvaro.com/", ResponseNamespace="http://webservices.mobile.obmeno.melvaro.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetDeliveryOrderByCustomerItems(string companyCode, string userCode, int workstationId, System.Guid deliveryGuid, System.Guid orderGuid) {
            object[] results = this.Invoke("GetDeliveryOrderByCustomerItems", new object[] {
                        companyCode,
                        userCode,
                        workstationId,
                        deliveryGuid,
                        orderGuid});
            return ((System.Data.DataSet)(results[0]));
        }
        
        public void GetDeliveryOrderByCustomerItemsAsync(string companyCode, string userCode, int workstationId, System.Guid deliveryGuid, System.Guid orderGuid) {
            this.GetDeliveryOrderByCustomerItemsAsync(companyCode, userCode, workstationId, deliveryGuid, orderGuid, null);
        }
        
        public void GetDeliveryOrderByCustomerItemsAsync(string companyCode, string userCode, int workstationId, System.Guid deliveryGuid, System.Guid orderGuid, object userState) {
            if ((this.GetDeliveryOrderByCustomerItemsOperationCompleted == null)) {
                this.GetDeliveryOrderByCustomerItemsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDeliveryOrderByCustomerItemsOperationCompleted);
            }
            this.InvokeAsync("GetDeliveryOrderByCustomerItems", new object[] {
                        companyCode,
                        userCode,
                        workstationId,
                        deliveryGuid,
                        orderGuid}, this.GetDeliveryOrderByCustomerItemsOperationCompleted, userState);
        }
        
        private void OnGetDeliveryOrderByCustomerItemsOperationCompleted(object arg) {
            if ((this.GetDeliveryOrderByCustomerItemsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDeliveryOrderByCustomerItemsCompleted(this, new GetDeliveryOrderByCustomerItemsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.mobile.obmeno.melvaro.com/GetDeliveryOrderByCustomerItemsByRack", RequestNamespace="http://webservices.mobile.obmeno.melvaro.com/", ResponseNamespace="http://webservices.mobile.obmeno.melvaro.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetDeliveryOrderByCustomerItemsByRack(string companyCode, string userCode, int workstationId, System.Guid deliveryGuid, System.Guid orderGuid) {
            object[] results = this.Invoke("GetDeliveryOrderByCustomerItemsByRack", new object[] {
                        companyCode,
                        userCode,
                        workstationId,
                        deliveryGuid,
                        orderGuid});
            return ((System.Data.DataSet)(results[0]));
        }
        
        public void GetDeliveryOrderByCustomerItemsByRackAsync(string companyCode, string userCode, int workstationId, System.Guid deliveryGuid, System.Guid orderGuid) {
            this.GetDeliveryOrderByCustomerItemsByRackAsync(companyCode, userCode, workstationId, deliveryGuid, orderGuid, null);
        }
        
        public void GetDeliveryOrderByCustomerItemsByRackAsync(string companyCode, string userCode, int workstationId, System.Guid deliveryGuid, System.Guid orderGuid, object userState) {
            if ((this.GetDeliveryOrderByCustomerItemsByRackOperationCompleted == null)) {
                this.GetDeliveryOrderByCustomerItemsByRackOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDeliveryOrderByCustomerItemsByRackOperationCompleted);
            }
            this.InvokeAsync("GetDeliveryOrderByCustomerItemsByRack", new object[] {
                        companyCode,
                        userCode,
                        workstationId,
                        deliveryGuid,
                        orderGuid}, this.GetDeliveryOrderByCustomerItemsByRackOperationCompleted, userState);
        }
        
        private void OnGetDeliveryOrderByCustomerItemsByRackOperationCompleted(object arg) {
            if ((this.GetDeliveryOrderByCustomerItemsByRackCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDeliveryOrderByCustomerItemsByRackCompleted(this, new GetDeliveryOrderByCustomerItemsByRackCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.mobile.obmeno.melvaro.com/GetDeliveryOrdersByItem", RequestNamespace="http://webservices.mobile.obmeno.melvaro.com/", ResponseNamespace="http://webservices.mobile.obmeno.melvaro.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetDeliveryOrdersByItem(string companyCode, string userCode, System.Guid deliveryGuid) {
            object[] results = this.Invoke("GetDeliveryOrdersByItem", new object[] {
                        companyCode,
                        userCode,
                        deliveryGuid});
            return ((System.Data.DataSet)(results[0]));
        }
        
        public void GetDeliveryOrdersByItemAsync(string companyCode, string userCode, System.Guid deliveryGuid) {
            this.GetDeliveryOrdersByItemAsync(companyCode, userCode, deliveryGuid, null);
        }
        
        public void GetDeliveryOrdersByItemAsync(string companyCode, string userCode, System.Guid deliveryGuid, object userState) {
            if ((this.GetDeliveryOrdersByItemOperationCompleted == null)) {
                this.GetDeliveryOrdersByItemOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDeliveryOrdersByItemOperationCompleted);
            }
            this.InvokeAsync("GetDeliveryOrdersByItem", new object[] {
                        companyCode,
                        userCode,
                        deliveryGuid}, this.GetDeliveryOrdersByItemOperationCompleted, userState);
        }
        
        private void OnGetDeliveryOrdersByItemOperationCompleted(object arg) {
            if ((this.GetDeliveryOrdersByItemCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDeliveryOrdersByItemCompleted(this, new GetDeliveryOrdersByItemCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.mobile.obmeno.melvaro.com/GetDeliveryOrderByItem", RequestNamespace="http://webservices.mobile.obmeno.melvaro.com/", ResponseNamespace="http://webservices.mobile.obmeno.melvaro.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetDeliveryOrderByItem(string companyCode, string userCode, System.Guid deliveryGuid, string warehouseItemCode) {
            object[] results = this.Invoke("GetDeliveryOrderByItem", new object[] {
                        companyCode,
                        userCode,
                        deliveryGuid,
                        warehouseItemCode});
            return ((System.Data.DataSet)(results[0]));
        }
        
        public void GetDeliveryOrderByItemAsync(string companyCode, string userCode, System.Guid deliveryGuid, string warehouseItemCode) {
            this.GetDeliveryOrderByItemAsync(companyCode, userCode, deliveryGuid, warehouseItemCode, null);
        }
        
        public void GetDeliveryOrderByItemAsync(string companyCode, string userCode, System.Guid deliveryGuid, string warehouseItemCode, object userState) {
            if ((this.GetDeliveryOrderByItemOperationCompleted == null)) {
                this.GetDeliveryOrderByItemOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDeliveryOrderByItemOperationCompleted);
            }
            this.InvokeAsync("GetDeliveryOrderByItem", new object[] {
                        companyCode,
                        userCode,
                        deliveryGuid,
                        warehouseItemCode}, this.GetDeliveryOrderByItemOperationCompleted, userState);
        }
        
        private void OnGetDeliveryOrderByItemOperationCompleted(object arg) {
            if ((this.GetDeliveryOrderByItemCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDeliveryOrderByItemCompleted(this, new GetDeliveryOrderByItemCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.mobile.obmeno.melvaro.com/GetDeliveryOrderByItemItems", RequestNamespace="http://webservices.mobile.obmeno.melvaro.com/", ResponseNamespace="http://webservices.mobile.obmeno.melvaro.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetDeliveryOrderByItemItems(string companyCode, string userCode, System.Guid deliveryGuid, string warehouseItemCode) {
            object[] results = this.Invoke("GetDeliveryOrderByItemItems", new object[] {
                        companyCode,
                        userCode,
                        deliveryGuid,
                        warehouseItemCode});
            return ((System.Data.DataSet)(results[0]));
        }
        
        public void GetDeliveryOrderByItemItemsAsync(string companyCode, string userCode, System.Guid deliveryGuid, string warehouseItemCode) {
            this.GetDeliveryOrderByItemItemsAsync(companyCode, userCode, deliveryGuid, warehouseItemCode, null);
        }
        
        public void GetDeliveryOrderByItemItemsAsync(string companyCode, string userCode, System.Guid deliveryGuid, string warehouseItemCode, object userState) {
            if ((this.GetDeliveryOrderByItemItemsOperationCompleted == null)) {
                this.GetDeliveryOrderByItemItemsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDeliveryOrderByItemItemsOperationCompleted);
            }
            this.InvokeAsync("GetDeliveryOrderByItemItems", new object[] {
                        companyCode,
                        userCode,
                        deliveryGuid,
                        warehouseItemCode}, this.GetDeliveryOrderByItemItemsOperationCompleted, userState);
        }
        
        private void OnGetDeliveryOrderByItemItemsOperationCompleted(object arg) {
            if ((this.GetDeliveryOrderByItemItemsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDeliveryOrderByItemItemsCompleted(this, new GetDeliveryOrderByItemItemsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.mobile.obmeno.melvaro.com/GetSSCC", RequestNamespace="http://webservices.mobile.obmeno.melvaro.com/", ResponseNamespace="http://webservices.mobile.obmeno.melvaro.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetSSCC(string companyCode, string userCode, string sequenceCode) {
            object[] results = this.Invoke("GetSSCC", new object[] {
                        companyCode,
                        userCode,
                        sequenceCode});
            return ((int)(results[0]));
        }
        
        public void GetSSCCAsync(string companyCode, string userCode, string sequenceCode) {
            this.GetSSCCAsync(companyCode, userCode, sequenceCode, null);
        }
        
        public void GetSSCCAsync(string companyCode, string userCode, string sequenceCode, object userState) {
            if ((this.GetSSCCOperationCompleted == null)) {
                this.GetSSCCOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSSCCOperationCompleted);
            }
            this.InvokeAsync("GetSSCC", new object[] {
                        companyCode,
                        userCode,
                        sequenceCode}, this.GetSSCCOperationCompleted, userState);
        }
        
        private void OnGetSSCCOperationCompleted(object arg) {
            if ((this.GetSSCCCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSSCCCompleted(this, new GetSSCCCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.mobile.obmeno.melvaro.com/GetPalletsByDate", RequestNamespace="http://webservices.mobile.obmeno.melvaro.com/", ResponseNamespace="http://webservices.mobile.obmeno.melvaro.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetPalletsByDate(string companyCode, string userCode, System.DateTime deliveryDate) {
            object[] results = this.Invoke("GetPalletsByDate", new object[] {
                        companyCode,
                        userCode,
                        deliveryDate});
            return ((System.Data.DataSet)(results[0]));
        }
        
        public void GetPalletsByDateAsync(string companyCode, string userCode, System.DateTime deliveryDate) {
            this.GetPalletsByDateAsync(companyCode, userCode, deliveryDate, null);
        }
        
        public void GetPalletsByDateAsync(string companyCode, string userCode, System.DateTime deliveryDate, object userState) {
            if ((this.GetPalletsByDateOperationCompleted == null)) {
                this.GetPalletsByDateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPalletsByDateOperationCompleted);
            }
            this.InvokeAsync("GetPalletsByDate", new object[] {
                        companyCode,
                        userCode,
                        deliveryDate}, this.GetPalletsByDateOperationCompleted, userState);
        }
        
        private void OnGetPalletsByDateOperationCompleted(object arg) {
            if ((this.GetPalletsByDateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPalletsByDateCompleted(this, new GetPalletsByDateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.mobile.obmeno.melvaro.com/GetGoodsQuantityByBarcode", RequestNamespace="http://webservices.mobile.obmeno.melvaro.com/", ResponseNamespace="http://webservices.mobile.obmeno.melvaro.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public decimal GetGoodsQuantityByBarcode(string companyCode, string userCode, int workstationId, string barcode) {
            object[] results = this.Invoke("GetGoodsQuantityByBarcode", new object[] {
                        companyCode,
                        userCode,
                        workstationId,
                        barcode});
            return ((decimal)(results[0]));
        }
        
        public void GetGoodsQuantityByBarcodeAsync(string companyCode, string userCode, int workstationId, string barcode) {
            this.GetGoodsQuantityByBarcodeAsync(companyCode, userCode, workstationId, barcode, null);
        }
        
        public void GetGoodsQuantityByBarcodeAsync(string companyCode, string userCode, int workstationId, string barcode, object userState) {
            if ((this.GetGoodsQuantityByBarcodeOperationCompleted == null)) {
                this.GetGoodsQuantityByBarcodeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetGoodsQuantityByBarcodeOperationCompleted);
            }
            this.InvokeAsync("GetGoodsQuantityByBarcode", new object[] {
                        companyCode,
                        userCode,
                        workstationId,
                        barcode}, this.GetGoodsQuantityByBarcodeOperationCompleted, userState);
        }
        
        private void OnGetGoodsQuantityByBarcodeOperationCompleted(object arg) {
            if ((this.GetGoodsQuantityByBarcodeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetGoodsQuantityByBarcodeCompleted(this, new GetGoodsQuantityByBarcodeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.mobile.obmeno.melvaro.com/GetAvailableQuantityDeliveryByBarcode", RequestNamespace="http://webservices.mobile.obmeno.melvaro.com/", ResponseNamespace="http://webservices.mobile.obmeno.melvaro.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetAvailableQuantityDeliveryByBarcode(string companyCode, string userCode, int workstationId, string barcode) {
            object[] results = this.Invoke("GetAvailableQuantityDeliveryByBarcode", new object[] {
                        companyCode,
                        userCode,
                        workstationId,
                        barcode});
            return ((System.Data.DataSet)(results[0]));
        }
        
        public void GetAvailableQuantityDeliveryByBarcodeAsync(string companyCode, string userCode, int workstationId, string barcode) {
            this.GetAvailableQuantityDeliveryByBarcodeAsync(companyCode, userCode, workstationId, barcode, null);
        }
        
        public void GetAvailableQuantityDeliveryByBarcodeAsync(string companyCode, string userCode, int workstationId, string barcode, object userState) {
            if ((this.GetAvailableQuantityDeliveryByBarcodeOperationCompleted == null)) {
                this.GetAvailableQuantityDeliveryByBarcodeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAvailableQuantityDeliveryByBarcodeOperationCompleted);
            }
            this.InvokeAsync("GetAvailableQuantityDeliveryByBarcode", new object[] {
                        companyCode,
                        userCode,
                        workstationId,
                        barcode}, this.GetAvailableQuantityDeliveryByBarcodeOperationCompleted, userState);
        }
        
        private void OnGetAvailableQuantityDeliveryByBarcodeOperationCompleted(object arg) {
            if ((this.GetAvailableQuantityDeliveryByBarcodeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAvailableQuantityDeliveryByBarcodeCompleted(this, new GetAvailableQuantityDeliveryByBarcodeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.mobile.obmeno.melvaro.com/PrintPallets", RequestNamespace="http://webservices.mobile.obmeno.melvaro.com/", ResponseNamespace="http://webservices.mobile.obmeno.melvaro.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("exceptionList")]
        public string[] PrintPallets(string companyCode, string userCode, int workstationId, int workstationIdRemote, string orderId, string appCode, string appType, string barcodeLogistic) {
            object[] results = this.Invoke("PrintPallets", new object[] {
                        companyCode,
                        userCode,
                        workstationId,
                        workstationIdRemote,
                        orderId,
                        appCode,
                        appType,
                        barcodeLogistic});
            return ((string[])(results[0]));
        }

        public void PrintPalletsAsync(string companyCode,
                                      string userCode,
                                      int workstationId,
                                      int workstationIdRemote,
                                      string orderId,
                                      string appCode,
                                      string appType,
                                      string barcodeLogistic) {
            this.PrintPalletsAsync(companyCode, userCode, workstationId, workstationIdRemote, orderId, appCode, appType, barcodeLogistic, null);
        }
        
        public void PrintPalletsAsync(string companyCode,
                                      string userCode,
                                      int workstationId,
                                      int workstationIdRemote,
                                      string orderId,
                                      string appCode,
                                      string appType,
                                      string barcodeLogistic,
                                      object userState) {
            if ((this.PrintPalletsOperationCompleted == null)) {
                this.PrintPalletsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPrintPalletsOperationCompleted);
            }
            this.InvokeAsync("PrintPallets", new object[] {
                        companyCode,
                        userCode,
                        workstationId,
                        workstationIdRemote,
                        orderId,
                        appCode,
                        appType,
                        barcodeLogistic}, this.PrintPalletsOperationCompleted, userState);
        }
        
        private void OnPrintPalletsOperationCompleted(object arg) {
            if ((this.PrintPalletsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PrintPalletsCompleted(this, new PrintPalletsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.mobile.obmeno.melvaro.com/GetQuantityByConversions", RequestNamespace="http://webservices.mobile.obmeno.melvaro.com/", ResponseNamespace="http://webservices.mobile.obmeno.melvaro.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public BusinessGoodsQuantity GetQuantityByConversions(string companyCode, string userCode, int workstationId, string warehouseItemCode, string warehouseUmCode, decimal quantity) {
            object[] results = this.Invoke("GetQuantityByConversions", new object[] {
                        companyCode,
                        userCode,
                        workstationId,
                        warehouseItemCode,
                        warehouseUmCode,
                        quantity});
            return ((BusinessGoodsQuantity)(results[0]));
        }
        
        public void GetQuantityByConversionsAsync(string companyCode, string userCode, int workstationId, string warehouseItemCode, string warehouseUmCode, decimal quantity) {
            this.GetQuantityByConversionsAsync(companyCode, userCode, workstationId, warehouseItemCode, warehouseUmCode, quantity, null);
        }
        
        public void GetQuantityByConversionsAsync(string companyCode, string userCode, int workstationId, string warehouseItemCode, string warehouseUmCode, decimal quantity, object userState) {
            if ((this.GetQuantityByConversionsOperationCompleted == null)) {
                this.GetQuantityByConversionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetQuantityByConversionsOperationCompleted);
            }
            this.InvokeAsync("GetQuantityByConversions", new object[] {
                        companyCode,
                        userCode,
                        workstationId,
                        warehouseItemCode,
                        warehouseUmCode,
                        quantity}, this.GetQuantityByConversionsOperationCompleted, userState);
        }
        
        private void OnGetQuantityByConversionsOperationCompleted(object arg) {
            if ((this.GetQuantityByConversionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetQuantityByConversionsCompleted(this, new GetQuantityByConversionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.mobile.obmeno.melvaro.com/GetTraceabilityBarcode", RequestNamespace="http://webservices.mobile.obmeno.melvaro.com/", ResponseNamespace="http://webservices.mobile.obmeno.melvaro.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetTraceabilityBarcode(string companyCode, string userCode, int workstationId, string barcode, string warehouseCode) {
            object[] results = this.Invoke("GetTraceabilityBarcode", new object[] {
                        companyCode,
                        userCode,
                        workstationId,
                        barcode,
                        warehouseCode});
            return ((string)(results[0]));
        }
        
        public void GetTraceabilityBarcodeAsync(string companyCode, string userCode, int workstationId, string barcode, string warehouseCode) {
            this.GetTraceabilityBarcodeAsync(companyCode, userCode, workstationId, barcode, warehouseCode, null);
        }
        
        public void GetTraceabilityBarcodeAsync(string companyCode, string userCode, int workstationId, string barcode, string warehouseCode, object userState) {
            if ((this.GetTraceabilityBarcodeOperationCompleted == null)) {
                this.GetTraceabilityBarcodeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTraceabilityBarcodeOperationCompleted);
            }
            this.InvokeAsync("GetTraceabilityBarcode", new object[] {
                        companyCode,
                        userCode,
                        workstationId,
                        barcode,
                        warehouseCode}, this.GetTraceabilityBarcodeOperationCompleted, userState);
        }
        
        private void OnGetTraceabilityBarcodeOperationCompleted(object arg) {
            if ((this.GetTraceabilityBarcodeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTraceabilityBarcodeCompleted(this, new GetTraceabilityBarcodeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.mobile.obmeno.melvaro.com/DeliveryOrderToDocumentSales", RequestNamespace="http://webservices.mobile.obmeno.melvaro.com/", ResponseNamespace="http://webservices.mobile.obmeno.melvaro.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet DeliveryOrderToDocumentSales(string companyCode, string userCode, int workstationId, string[] keys, out string[] errors) {
            object[] results = this.Invoke("DeliveryOrderToDocumentSales", new object[] {
                        companyCode,
                        userCode,
                        workstationId,
                        keys});
            errors = ((string[])(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }
        
        public void DeliveryOrderToDocumentSalesAsync(string companyCode, string userCode, int workstationId, string[] keys) {
            this.DeliveryOrderToDocumentSalesAsync(companyCode, userCode, workstationId, keys, null);
        }
        
        public void DeliveryOrderToDocumentSalesAsync(string companyCode, string userCode, int workstationId, string[] keys, object userState) {
            if ((this.DeliveryOrderToDocumentSalesOperationCompleted == null)) {
                this.DeliveryOrderToDocumentSalesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeliveryOrderToDocumentSalesOperationCompleted);
            }
            this.InvokeAsync("DeliveryOrderToDocumentSales", new object[] {
                        companyCode,
                        userCode,
                        workstationId,
                        keys}, this.DeliveryOrderToDocumentSalesOperationCompleted, userState);
        }
        
        private void OnDeliveryOrderToDocumentSalesOperationCompleted(object arg) {
            if ((this.DeliveryOrderToDocumentSalesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeliveryOrderToDocumentSalesCompleted(this, new DeliveryOrderToDocumentSalesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.mobile.obmeno.melvaro.com/GetDetailInfo", RequestNamespace="http://webservices.mobile.obmeno.melvaro.com/", ResponseNamespace="http://webservices.mobile.obmeno.melvaro.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetDetailInfo(string companyCode, string userCode, int workstationId, string barcode) {
            object[] results = this.Invoke("GetDetailInfo", new object[] {
                        companyCode,
                        userCode,
                        workstationId,
                        barcode});
            return ((System.Data.DataSet)(results[0]));
        }
        
        public void GetDetailInfoAsync(string companyCode, string userCode, int workstationId, string barcode) {
            this.GetDetailInfoAsync(companyCode, userCode, workstationId, barcode, null);
        }
        
        public void GetDetailInfoAsync(string companyCode, string userCode, int workstationId, string barcode, object userState) {
            if ((this.GetDetailInfoOperationCompleted == null)) {
                this.GetDetailInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDetailInfoOperationCompleted);
            }
            this.InvokeAsync("GetDetailInfo", new object[] {
                        companyCode,
                        userCode,
                        workstationId,
                        barcode}, this.GetDetailInfoOperationCompleted, userState);
        }
        
        private void OnGetDetailInfoOperationCompleted(object arg) {
            if ((this.GetDetailInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDetailInfoCompleted(this, new GetDetailInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.mobile.obmeno.melvaro.com/GetUmsByItem", RequestNamespace="http://webservices.mobile.obmeno.melvaro.com/", ResponseNamespace="http://webservices.mobile.obmeno.melvaro.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetUmsByItem(string companyCode, string userCode, int workstationId, string warehouseItemCode) {
            object[] results = this.Invoke("GetUmsByItem", new object[] {
                        companyCode,
                        userCode,
                        workstationId,
                        warehouseItemCode});
            return ((System.Data.DataSet)(results[0]));
        }
        
        public void GetUmsByItemAsync(string companyCode, string userCode, int workstationId, string warehouseItemCode) {
            this.GetUmsByItemAsync(companyCode, userCode, workstationId, warehouseItemCode, null);
        }
        
        public void GetUmsByItemAsync(string companyCode, string userCode, int workstationId, string warehouseItemCode, object userState) {
            if ((this.GetUmsByItemOperationCompleted == null)) {
                this.GetUmsByItemOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUmsByItemOperationCompleted);
            }
            this.InvokeAsync("GetUmsByItem", new object[] {
                        companyCode,
                        userCode,
                        workstationId,
                        warehouseItemCode}, this.GetUmsByItemOperationCompleted, userState);
        }
        
        private void OnGetUmsByItemOperationCompleted(object arg) {
            if ((this.GetUmsByItemCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetUmsByItemCompleted(this, new GetUmsByItemCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}

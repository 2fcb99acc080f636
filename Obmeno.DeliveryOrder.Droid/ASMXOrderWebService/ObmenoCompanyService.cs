// The client proxy of the company operations that ObmenoOrdersDeliveryService lacks (login,
// company info, units, system indicators, product groups, sub-groups, lines, statistic groups,
// shelf load), in the style that wsdl.exe generates and in the same XML namespace. Only the
// synchronous calls are declared. It has no built-in address: the client sets Url.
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
    [System.Web.Services.WebServiceBindingAttribute(Name="ObmenoCompanyServiceSoap", Namespace="http://webservices.mobile.obmeno.melvaro.com/")]
    public class ObmenoCompanyService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public ObmenoCompanyService() {
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.mobile.obmeno.melvaro.com/GetLogin", RequestNamespace="http://webservices.mobile.obmeno.melvaro.com/", ResponseNamespace="http://webservices.mobile.obmeno.melvaro.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetLogin(string companyCode, string userCode, string password) {
            object[] results = this.Invoke("GetLogin", new object[] {
                        companyCode,
                        userCode,
                        password});
            return ((System.Data.DataSet)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.mobile.obmeno.melvaro.com/GetCompanyInfo", RequestNamespace="http://webservices.mobile.obmeno.melvaro.com/", ResponseNamespace="http://webservices.mobile.obmeno.melvaro.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetCompanyInfo(string companyCode, string userCode, int workstationId) {
            object[] results = this.Invoke("GetCompanyInfo", new object[] {
                        companyCode,
                        userCode,
                        workstationId});
            return ((System.Data.DataSet)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.mobile.obmeno.melvaro.com/GetUmList", RequestNamespace="http://webservices.mobile.obmeno.melvaro.com/", ResponseNamespace="http://webservices.mobile.obmeno.melvaro.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetUmList(string companyCode, string userCode) {
            object[] results = this.Invoke("GetUmList", new object[] {
                        companyCode,
                        userCode});
            return ((System.Data.DataSet)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.mobile.obmeno.melvaro.com/GetSystemIndicators", RequestNamespace="http://webservices.mobile.obmeno.melvaro.com/", ResponseNamespace="http://webservices.mobile.obmeno.melvaro.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetSystemIndicators(string companyCode, string userCode, string indicatorCode) {
            object[] results = this.Invoke("GetSystemIndicators", new object[] {
                        companyCode,
                        userCode,
                        indicatorCode});
            return ((System.Data.DataSet)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.mobile.obmeno.melvaro.com/GetProductGroupList", RequestNamespace="http://webservices.mobile.obmeno.melvaro.com/", ResponseNamespace="http://webservices.mobile.obmeno.melvaro.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetProductGroupList(string companyCode, string userCode) {
            object[] results = this.Invoke("GetProductGroupList", new object[] {
                        companyCode,
                        userCode});
            return ((System.Data.DataSet)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.mobile.obmeno.melvaro.com/GetProductSubGroupList", RequestNamespace="http://webservices.mobile.obmeno.melvaro.com/", ResponseNamespace="http://webservices.mobile.obmeno.melvaro.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetProductSubGroupList(string companyCode, string userCode, string productGroupCode) {
            object[] results = this.Invoke("GetProductSubGroupList", new object[] {
                        companyCode,
                        userCode,
                        productGroupCode});
            return ((System.Data.DataSet)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.mobile.obmeno.melvaro.com/GetProductLineList", RequestNamespace="http://webservices.mobile.obmeno.melvaro.com/", ResponseNamespace="http://webservices.mobile.obmeno.melvaro.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetProductLineList(string companyCode, string userCode) {
            object[] results = this.Invoke("GetProductLineList", new object[] {
                        companyCode,
                        userCode});
            return ((System.Data.DataSet)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.mobile.obmeno.melvaro.com/GetProductStatisticGroupList", RequestNamespace="http://webservices.mobile.obmeno.melvaro.com/", ResponseNamespace="http://webservices.mobile.obmeno.melvaro.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetProductStatisticGroupList(string companyCode, string userCode) {
            object[] results = this.Invoke("GetProductStatisticGroupList", new object[] {
                        companyCode,
                        userCode});
            return ((System.Data.DataSet)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.mobile.obmeno.melvaro.com/TryShelfLoad", RequestNamespace="http://webservices.mobile.obmeno.melvaro.com/", ResponseNamespace="http://webservices.mobile.obmeno.melvaro.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool TryShelfLoad(string companyCode, string userCode, int workstationId, string shelfBarcode, string traceabilityBarcode, out string[] exceptionList) {
            object[] results = this.Invoke("TryShelfLoad", new object[] {
                        companyCode,
                        userCode,
                        workstationId,
                        shelfBarcode,
                        traceabilityBarcode});
            exceptionList = ((string[])(results[1]));
            return ((bool)(results[0]));
        }
    }
}

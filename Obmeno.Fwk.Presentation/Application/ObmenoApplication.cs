using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Obmeno.Fwk.Business.Models;
using Obmeno.Fwk.Business.Services;

namespace Obmeno.Fwk.Application
{
    /// <summary>
    /// The running application: its coordinates, the device activation, the enterprise settings,
    /// the services and what the login hands on (user, company info).
    /// </summary>
    public class ObmenoApplication
    {
        /// <summary>
        /// Keys under which ActivateApp stores the activation in Xamarin.Forms.Application.Properties.
        /// </summary>
        public const string DeviceGuidKey = "DeviceGuid";
        public const string TokenKey = "Token";

        private static ObmenoApplication _instance;

        private readonly ObmenoApplicationCoordinates _coordinates;

        private ObmenoApplication(ObmenoApplicationCoordinates coordinates)
        {
            _coordinates = coordinates;
            EnterpriseSettings = new EnterpriseSettingModelCollection();
            CompanyInfo = new CompanyInfoModel();
            User = new UserModel();
        }

        /// <summary>
        /// The one instance, made on the first call; every call hands it the services given, so
        /// an App built again in the same process talks to its own services.
        /// </summary>
        public static ObmenoApplication GetInstance(ObmenoApplicationCoordinates coordinates, IEnterpriseService enterpriseService, ICompanyBaseService companyService)
        {
            if (_instance == null)
            {
                _instance = new ObmenoApplication(coordinates);
            }
            _instance.EnterpriseService = enterpriseService;
            _instance.CompanyService = companyService;
            return _instance;
        }

        public string AppCode => _coordinates.AppCode;

        public string AppType => _coordinates.AppType;

        public string ProductName => _coordinates.ProductName;

        public IEnterpriseService EnterpriseService { get; private set; }

        public ICompanyBaseService CompanyService { get; private set; }

        /// <summary>
        /// The device id stored by ActivateApp in the application's properties; Guid.Empty while
        /// the device is not activated.
        /// </summary>
        public Guid DeviceGuid
        {
            get
            {
                IDictionary<string, object> properties = Xamarin.Forms.Application.Current.Properties;
                if (properties.TryGetValue(DeviceGuidKey, out object value) && Guid.TryParse(value?.ToString(), out Guid deviceGuid))
                {
                    return deviceGuid;
                }
                return Guid.Empty;
            }
        }

        public bool IsActivate => DeviceGuid != Guid.Empty;

        public EnterpriseSettingModelCollection EnterpriseSettings { get; }

        /// <summary>
        /// Company code, workstation and company-service address come from the enterprise settings.
        /// </summary>
        public string CompanyCode => EnterpriseSettings.GetValue<string>("cod_azienda");

        public int WorkstationId => EnterpriseSettings.GetValue<int>("id_workstation");

        public CompanyInfoModel CompanyInfo { get; set; }

        /// <summary>
        /// The logged user; empty until the login succeeds.
        /// </summary>
        public UserModel User { get; set; }

        public string UserCode => User.UserCode;

        /// <summary>
        /// Stores the activation given by the enterprise service and saves the properties, so
        /// the device stays activated on the next start.
        /// </summary>
        public void ActivateApp(Guid deviceId, string token)
        {
            IDictionary<string, object> properties = Xamarin.Forms.Application.Current.Properties;
            properties[DeviceGuidKey] = deviceId.ToString();
            properties[TokenKey] = token;
            Xamarin.Forms.Application.Current.SavePropertiesAsync();
        }

        /// <summary>
        /// Reloads the enterprise settings of this device and application; each item is
        /// "key|value|type".
        /// </summary>
        public async Task InitializeEnterpriseSettings()
        {
            string[] settings = await EnterpriseService.GetGlobalAppSettings(DeviceGuid, AppCode, AppType);
            EnterpriseSettings.Clear();
            foreach (string setting in settings)
            {
                EnterpriseSettings.Add(new EnterpriseSettingModel(setting));
            }
        }
    }
}

/*
 * Pass-through wrapper for an enterprise service. Each call and the Url property forward unchanged
 * to the injected instance, and there is no connectivity gate, unlike CompanyServiceManager, so
 * offline failures come from the wrapped service itself.
 */
using System;
using System.Threading.Tasks;
using Obmeno.Fwk.Business.Services;

namespace Obmeno.DeliveryOrder.Services
{
    public class EnterpriseServiceManager : IEnterpriseService
    {
        private IEnterpriseService _service;

        public EnterpriseServiceManager(IEnterpriseService service)
        {
            _service = service;
        }

        /// <summary>
        /// Setting Url changes the wrapped service's endpoint directly, since the wrapper keeps no
        /// copy.
        /// </summary>
        public string Url
        {
            get { return _service.Url; }
            set { _service.Url = value; }
        }

        public Task<int> ActivateToken(string token)
        {
            return _service.ActivateToken(token);
        }

        public Task<Guid> GetDeviceIdByToken(string token)
        {
            return _service.GetDeviceIdByToken(token);
        }

        public Task<string[]> GetGlobalAppSettings(Guid deviceId, string appCode, string appType)
        {
            return _service.GetGlobalAppSettings(deviceId, appCode, appType);
        }
    }
}

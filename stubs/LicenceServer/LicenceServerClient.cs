// Stand-in for the licence server: the enterprise service behind device activation (token
// activation, device id by token, global app settings of an activated device). It is not
// available here, so this client refuses every request: no token activates, no token names a
// device and no device gets settings. The activation check stays in force.
using System;
using System.Threading.Tasks;
using Obmeno.Fwk.Business.Services;

namespace LicenceServer
{
    public class LicenceServerClient : IEnterpriseService
    {
        public string Url { get; set; }

        /// <summary>
        /// 0: the token does not exist.
        /// </summary>
        public Task<int> ActivateToken(string token)
        {
            return Task.FromResult(0);
        }

        public Task<Guid> GetDeviceIdByToken(string token)
        {
            return Task.FromResult(Guid.Empty);
        }

        public Task<string[]> GetGlobalAppSettings(Guid deviceId, string appCode, string appType)
        {
            return Task.FromResult(new string[0]);
        }
    }
}

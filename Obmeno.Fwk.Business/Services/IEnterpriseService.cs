/*
 * Asynchronous contract at a settable Url that activates a token, resolves its device id and reads
 * global app settings for that device.
 */
using System;
using System.Threading.Tasks;

namespace Obmeno.Fwk.Business.Services
{
    public interface IEnterpriseService
     {
        string Url { get; set; }

        Task<int> ActivateToken(string token);
        Task<Guid> GetDeviceIdByToken(string token);
        Task<string[]> GetGlobalAppSettings(Guid deviceId, string appCode, string appType);
    }
}

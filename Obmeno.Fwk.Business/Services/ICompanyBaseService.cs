/*
 * Asynchronous contract, reached through a settable Url, that fetches company info for a
 * workstation, the UmModel list and a user login by company and user code.
 */
using Obmeno.Fwk.Business.Models;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace Obmeno.Fwk.Business.Services
{
    public interface ICompanyBaseService
    {
        string Url { get; set; }

        Task<CompanyInfoModel> GetCompanyInfoAsync(string companyCode, string userCode, int workstationId);
        Task<ObservableCollection<UmModel>> GetUmListAsync(string companyCode, string userCode);
        Task<UserModel> GetLoginAsync(string companyCode, string userCode, string password);
    }
}

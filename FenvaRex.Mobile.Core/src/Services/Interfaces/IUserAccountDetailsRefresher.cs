using System.Threading.Tasks;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO.Response;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    /// <summary>
    /// Refreshes the signed-in user's account details and roles.
    /// </summary>
    public interface IUserAccountDetailsRefresher
    {
        Task Refresh(AccountInformationResponseDTO accountInformationResponseDTO = null, int? targetClientAccountId = null, int? accountOperatorId = null);
    }
}

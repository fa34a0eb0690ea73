using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;

namespace SOLRIRO.FenvaRex.Common.Shared.Interfaces
{
    /// <summary>
    /// The signed-in client's account information.
    /// </summary>
    public interface ICiAccountInformationService
    {
        /// <summary>
        /// Loads the client's account information again from the server and hands it to the signed-in user; null when nobody is signed in.
        /// </summary>
        Task<IUserAccountInformation> GetClientAccountInfoModel();
    }
}

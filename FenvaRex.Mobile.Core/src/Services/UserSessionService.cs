using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Services.Interfaces;
using SOLRIRO.Shared.Abstractions.Storage.Secure;

namespace FenvaRex.Mobile.Core.Services
{
    /// <summary>
    /// The user's session is kept in secure storage; removing it clears that storage.
    /// </summary>
    public class UserSessionService : IUserSessionService
    {
        private readonly ISecureStorage _secureStorage;

        public UserSessionService(ISecureStorage secureStorage)
        {
            _secureStorage = secureStorage;
        }

        public Task RemoveUserSession()
        {
            _secureStorage.RemoveAll();
            return Task.CompletedTask;
        }
    }
}

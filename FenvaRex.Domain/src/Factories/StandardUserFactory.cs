/*
 * Creates users either from a username and password or from a username and session id. Both paths
 * give each new user the same injected authentication plugin and trading-accounts service, so
 * every user made by one factory shares those two instances.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models;
namespace FenvaRex.Domain.Factories
{
    #region

    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using FenvaRex.Domain.Factories.Interfaces;
    using FenvaRex.Domain.Interfaces.Plugins;
    using FenvaRex.Domain.Models.Interfaces;
    using FenvaRex.Domain.Services.Interfaces;
    using FenvaRex.Domain.Utilities.Interfaces;

    #endregion

    public class StandardUserFactory : IUserFactory
    {
        private readonly IDomainAuthenticationPlugin _domainAuthenticationPlugin;

        private readonly ITradingAccountsService _tradingAccountsService;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public StandardUserFactory(
            IDomainAuthenticationPlugin domainAuthenticationPlugin,
            ITradingAccountsService tradingAccountsService)
        {
            _domainAuthenticationPlugin = domainAuthenticationPlugin;
            _tradingAccountsService = tradingAccountsService;
        }
    

        public IUser Create(string username, string password)
        {
            // The password is handed to the User as it is.
            return new User(username, password, _domainAuthenticationPlugin, _tradingAccountsService);
        }

        /// <summary>
        /// A session id does not tell the user type: the user reads it from its account information, as one made from a password does.
        /// </summary>
        public IUser CreateFromSessionId(string username, string sessionId)
        {
            // The third argument is null, which selects the User constructor that also takes a
            // session id.
            return new User(username, sessionId, null, _domainAuthenticationPlugin, _tradingAccountsService);
        }
    }
}

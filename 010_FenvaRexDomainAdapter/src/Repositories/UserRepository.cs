#region usings

using FenvaRex.Domain.Exceptions;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using JetBrains.Annotations;
using Microsoft.Extensions.Caching.Memory;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using SOLRIRO.FenvaRex.Common;

#endregion

namespace FenvaRex.Domain.Adapter.Repositories
{
    /// <summary>
    ///     User account repository
    /// </summary>
    [SingleInstanceIoCRegistration]
    [UsedImplicitly]
    public partial class UserRepository : IUserRepository
    {
        #region Constants

        /// <summary>
        /// The current user is held in memory only and is dropped by ClearUser.
        /// </summary>
        private readonly IUserFactory _factory;
        private IUser _currentUser;

        #endregion

        #region Methods

        #region Constructors

        public UserRepository(IUserFactory factory)
        {
            _factory = factory;
        }

        #endregion

        #region Public

        public string CurrentTradingAccountCode
        {
            get
            {
                var account = GetCurrentAccountInformation();

                // Uses the trading account marked Default; gives null when there is no account or
                // no default account.
                return account?.TradingAccounts.FirstOrDefault(t => t.Default)?.TradingAccountReference;
            }
        }

        public string CurrentAccountGroupName
        {
            get
            {
                var account = GetCurrentAccountInformation();

                return account?.AccountGroupName;
            }
        }

        public bool AreLinkedAccountsAvailable
        {
            get
            {
                var user = GetCurrentUser();

                // Null-safe for no user, but LinkedAccounts must not be null on a loaded user.
                return user != null && user.LinkedAccounts.Any();
            }
        }

        public bool IsCurrentUserAuthenticated
        {
            get
            {
                var account = GetCurrentAccountInformation();
                return account != null;
            }
        }

        [SuppressMessage("ReSharper", "SuspiciousTypeConversion.Global")]
        public bool IsCurrentUserAuthenticatedFromSessionId
        {
            // Authenticated from a session id means the current user object also implements
            // IUserWithAccountIds.
            get { return GetCurrentUser() is IUserWithAccountIds; }
        }

        public void ClearUser()
        {

            ClearUserCache();
        }
        #endregion

        #region Private

        private void ClearUserCache()
        {
            _currentUser = null;
        }
        #endregion

        #endregion
    }
}

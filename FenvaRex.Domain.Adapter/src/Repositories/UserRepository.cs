using FenvaRex.Domain.Models.Enums;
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
using SOLRIRO.Shared.Abstractions.Storage;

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
        private readonly IStorage _storage;

        #endregion

        #region Methods

        #region Constructors

        public UserRepository(IUserFactory factory, IStorage storage)
        {
            _factory = factory;
            _storage = storage;
        }

        #endregion

        #region Public

        public string CurrentTradingAccountCode
        {
            get
            {
                var account = GetCurrentAccountInformation();

                // Uses the user's current trading account; gives null when there is no account.
                return account == null ? null : GetCurrentUser().CurrentTradingAccount?.TradingAccountCode;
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

                // Null-safe for no user, but LinkedClientAccounts must not be null on a loaded user.
                return user != null && user.AccountInformation.LinkedClientAccounts.Any();
            }
        }

        public string Email => _currentUser?.AccountInformation?.PersonalEmailAddress ?? string.Empty;

        /// <summary>
        /// Kept in the device's settings under the name the first screen reads (Settings.IsBiometricAuthenticationEnabled).
        /// </summary>
        public bool BiometricEnabled
        {
            get => _storage.GetValueOrDefault<bool>("IsBiometricAuthenticationEnabled");
            set => _storage.AddOrUpdateValue("IsBiometricAuthenticationEnabled", value);
        }

        public global::FenvaRex.Domain.Models.ActiveAccount ActiveAccount => new global::FenvaRex.Domain.Models.ActiveAccount(GetUser());

        public Task<bool> GetIsSecurity2FARequiredAsync(CancellationToken cancellationToken) =>
            Task.FromResult(GetUser().AccountInformation?.Is2FAEnabledAO == true);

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
            // Authenticated from a session id means the current user was logged in from one.
            get { return GetCurrentUser()?.IsLoggedFromSessionId == true; }
        }

        public IUser SetCurrentUser(string username, string password) => _currentUser = _factory.Create(username, password);

        public IUser SetCurrentUserFromSessionId(string username, string sessionId) =>
            _currentUser = _factory.CreateFromSessionId(username, sessionId);

        public Task RefreshUser()
        {
            if (_currentUser != null)
            {
                SetCurrentUserFromSessionId(_currentUser.Username, _currentUser.SessionId).RefreshRoles();
            }

            return Task.CompletedTask;
        }

        public IUser GetUser() => _currentUser ?? throw new InvalidOperationException("No user is signed in.");

        public bool TryGetUser(out IUser user)
        {
            user = _currentUser;
            return user != null;
        }

        public void ClearUser()
        {

            ClearUserCache();
        }
        #endregion

        #region Private

        public string GetLogonUserName() => GetUser().AccountInformation.LogonUserName;

        /// <summary>
        /// A client account trading on an FX account is segregated at FX level.
        /// </summary>
        public AccountSegregationLevel GetClientAccountSegregationLevel() =>
            GetUser().CurrentTradingAccount?.TradingAccountType == AccountType.FX ? AccountSegregationLevel.Fx : AccountSegregationLevel.Undefined;

        /// <summary>
        /// The account information the app loads carries no NFTs.
        /// </summary>
        public string GetNftIds() => string.Empty;

        public int GetClientAccountId() => GetUser().CurrentClientAccountId;

        public string GetAuthenticationCookieId() => GetUser().SessionId;

        private IUser GetCurrentUser() => _currentUser;

        /// <summary>
        /// The client account of the current trading account, once the user's account information
        /// is loaded.
        /// </summary>
        private IClientAccount GetCurrentAccountInformation() =>
            _currentUser?.AccountInformation?.ClientAccounts?.FirstOrDefault(
                clientAccount => clientAccount.ClientAccountId == _currentUser.CurrentTradingAccount?.ClientAccountId);

        private void ClearUserCache()
        {
            _currentUser = null;
        }
        #endregion

        #endregion
    }
}

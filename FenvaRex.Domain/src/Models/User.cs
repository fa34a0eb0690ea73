/*
 * Represents a user whose session, account information, roles and type are obtained on demand. The
 * user is built either from a username and password, getting a session only when Authenticate
 * succeeds, or from an existing session id with an optional fixed type. Account information is
 * fetched lazily from the trading accounts service once the username and session id both exist,
 * and is cached in a field that many properties read. If the service has none, the client account
 * is first established through the authentication plugin. Authenticate stores the session before
 * establishing the account and refreshing roles, because both skip their calls without one.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Interfaces.Plugins;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Domain.Validators;
using NLog;
using SOLRIRO.FenvaRex.Common.Extensions;
using FenvaRex.Domain.Extensions;

#endregion

namespace FenvaRex.Domain.Models {
    internal class User : IUser {
        private readonly ITradingAccountsService _tradingAccountsService;
        private readonly IDomainAuthenticationPlugin _domainAuthenticationPlugin;
        /// <summary>
        /// Set only by the session-id constructor; when present, UserType returns it as is.
        /// </summary>
        private readonly UserType? _userType;
        private bool _isMetaTraderUser;
        private readonly string v_username;

        /// <summary>
        /// Null for users built from a session id, so after Logout such a user reports not
        /// authenticated.
        /// </summary>
        private readonly string v_password;

        /// <summary>
        /// Null until Authenticate succeeds, unless it was given at construction; Logout sets it
        /// back to null, after which AccountInformation and RefreshRoles do no lookup.
        /// </summary>
        private string v_sessionId;

        private readonly bool v_isLoggedFromSessionId;
        /// <summary>
        /// Cache behind AccountInformation, set by LoadAccountInfo, RefreshUserAccountInformation
        /// or the LoggedInAccountInformation setter; while it stays null, each AccountInformation
        /// read tries to load it again.
        /// </summary>
        private IUserAccountInformation v_accountInformation;
        private IUserRoles v_roles;

        /// <summary>
        /// Shared null-object instance whose members return defaults and make no service or plugin
        /// calls.
        /// </summary>
        public static readonly IUser Empty = new EmptyUser();

        /// <summary>
        /// Assigned once by the static constructor and used for trace messages in Authenticate and
        /// RefreshCurrentTradingAccount.
        /// </summary>
        private static Logger AnotarLogger;

        /// <summary>
        /// Password login: no session exists yet, so AccountInformation stays null and reading
        /// IsAuthenticated triggers a login until Authenticate stores a session. This constructor
        /// sets the dependencies itself rather than chaining.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public User(string username, string password,IDomainAuthenticationPlugin domainAuthenticationPlugin, ITradingAccountsService tradingAccountsService) {
            v_username = username;
            v_password = password;
            v_isLoggedFromSessionId = false;
            _domainAuthenticationPlugin = domainAuthenticationPlugin;
            _tradingAccountsService = tradingAccountsService;
        }

        /// <summary>
        /// Session login: the private constructor stores the dependencies first, and the password
        /// stays null, so IsAuthenticated relies on the session alone.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public User(string username, string sessionId, UserType? userType, IDomainAuthenticationPlugin domainAuthenticationPlugin, ITradingAccountsService tradingAccountsService)
            : this(domainAuthenticationPlugin, tradingAccountsService) {
            v_username = username;
            v_sessionId = sessionId;
            _userType = userType;
            v_isLoggedFromSessionId = true;
            _tradingAccountsService = tradingAccountsService;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private User(IDomainAuthenticationPlugin domainAuthenticationPlugin, ITradingAccountsService tradingAccountsService) {
            _domainAuthenticationPlugin = domainAuthenticationPlugin;
            _tradingAccountsService = tradingAccountsService;
        }

        public string Username {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return v_username; }
        }

        public string Password {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return v_password; }
        }

        public string SessionId {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return v_sessionId;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set { v_sessionId = value; }
        }

        /// <summary>
        /// The checks run in order and the first match wins. For example, ClientAccountCurrency
        /// equal to ANOTAR_CURRENCY with AccountOperatorId equal to ANOTAR_OPERATORID_OLD gives
        /// FxAnotar, while a different currency with ANOTAR_OPERATORID_EQ_2 gives EqAnotar. The
        /// first read of AccountInformation may load it from the service.
        /// </summary>
        public UserType UserType {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // A type given at construction is kept, so account information is never consulted
                // for it.
                if (_userType.HasValue) {
                    return _userType.Value;
                }

                // With no account information, the first member access throws
                // NullReferenceException and the catch below returns Unknown; a failure during the
                // lazy load ends the same way.
                try {
                    if (AccountInformation.ClientAccountCurrency == Constants.ANOTAR_CURRENCY && AccountInformation.AccountOperatorId == Constants.ANOTAR_OPERATORID) {
                        return UserType.FxAnotar;
                    }

                    if ((AccountInformation.ClientAccountCurrency == Constants.ANOTAR_CURRENCY && AccountInformation.AccountOperatorId == Constants.ANOTAR_OPERATORID_OLD)
                        || (AccountInformation.ClientAccountCurrency != Constants.ANOTAR_CURRENCY && AccountInformation.AccountOperatorId == Constants.ANOTAR_OPERATORID_OLD_2)) {
                        return UserType.FxAnotar;
                    }

                    if ((AccountInformation.ClientAccountCurrency == Constants.ANOTAR_CURRENCY && AccountInformation.AccountOperatorId == Constants.ANOTAR_OPERATORID_EQ)
                        || (AccountInformation.ClientAccountCurrency != Constants.ANOTAR_CURRENCY && AccountInformation.AccountOperatorId == Constants.ANOTAR_OPERATORID_EQ_2))
                    {
                      return UserType.EqAnotar;
                    }

                    // Otherwise the contract's type (live, demo or test) is the user's.
                    if (AccountInformation.Contract is { } contract) {
                        // This is a direct cast, so the numeric value of ContractType becomes the
                        // UserType value.
                        return (UserType)contract.ContractType;
                    }
                } catch (Exception ex) {
                    return UserType.Unknown;
                }

                return UserType.Unknown;
            }
        }

        /// <summary>
        /// Any non-null session counts as authenticated without contacting the plugin. With no
        /// session, both credentials must be non-empty, and Authenticate then runs synchronously,
        /// blocking the caller. On success it stores the session, so later reads return true at
        /// once.
        /// </summary>
        public bool IsAuthenticated {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                if (v_sessionId == null) {
                    if (v_username.IsNullOrEmpty() || v_password.IsNullOrEmpty()) {
                        return false;
                    }

                    return Authenticate(CancellationToken.None).Result.IsLoggedIn;
                }

                return true;
            }
        }

        public bool IsLoggedFromSessionId {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return v_isLoggedFromSessionId; }
        }

        /// <summary>
        /// Throws NullReferenceException when no account information loads, and
        /// InvalidCastException if the current trading account is not an IAccountInformation.
        /// </summary>
        public IAccountInformation CurrentTradingAccount {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return (IAccountInformation)AccountInformation.CurrentTradingAccount;
            }
        }

        public IList<IAccountInformation> TradingAccountsForCurrentlySelectedClientAccount {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return AccountInformation.AllTradingAccounts;
            }
        }

        /// <summary>
        /// Returns null without calling the service while the username or session id is missing,
        /// for example on a password user before Authenticate.
        /// </summary>
        public IUserAccountInformation AccountInformation {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                if (v_accountInformation == null && v_username != null && v_sessionId != null) {
                  LoadAccountInfo();
                }

                return v_accountInformation;
            }
        }

        /// <summary>
        /// Blocks the calling thread on each service call. If the second fetch in the first branch
        /// still yields null, the next AccountInformation read repeats the whole sequence.
        /// </summary>
        private void LoadAccountInfo()
        {
            v_accountInformation = _tradingAccountsService.GetUserAccountInformation(v_username, v_sessionId).Result;

            if (v_accountInformation == null)
            {
                // Establishes the client account and stores it in the service.
                // v_accountInformation is then loaded again from the service.
                RefreshCurrentTradingAccount(CancellationToken.None).Wait();
                v_accountInformation = _tradingAccountsService.GetUserAccountInformation(v_username, v_sessionId).Result;
            }
            else if (v_accountInformation.CurrentTradingAccount == null)
            {
                // Blocks until the full information has replaced the partly filled object, so
                // this getter never returns it.
                RefreshUserAccountInformation(CancellationToken.None).Wait();
            }

        }

        /// <summary>
        /// Reads and writes the cache directly with no lazy load, so the getter can return null
        /// where AccountInformation would load. A value set here is what later AccountInformation
        /// reads return.
        /// </summary>
        public IUserAccountInformation LoggedInAccountInformation {
            get { return v_accountInformation; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { v_accountInformation = value; }
        }

        /// <summary>
        /// Like IsDMAUser, IsLinkedAccount and IsCashEquityUser, this reads false instead of
        /// throwing when no account information can be loaded.
        /// </summary>
        public bool IsNfaUser {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return AccountInformation != null && AccountInformation.IsNfaEnabledClient; }
        }

        public bool IsMetaTraderUser {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _isMetaTraderUser; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _isMetaTraderUser = value; }
        }

        public bool IsDMAUser {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return AccountInformation != null && AccountInformation.IsDMAClient; }
        }

        public bool IsLinkedAccount {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return AccountInformation != null && !AccountInformation.LinkedClientAccounts.IsNullOrEmpty(); }
        }

        public bool IsCashEquityUser {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return AccountInformation != null && AccountInformation.IsCashEquityClient; }
        }


        public IUserRoles Roles {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return v_roles; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { v_roles = value; }
        }

        /// <summary>
        /// Throws NullReferenceException when no account information loads.
        /// </summary>
        public int CurrentClientAccountId {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return AccountInformation.ClientAccountId; }
        }

        /// <summary>
        /// The session the current client account was established on, which the account's web pages take as their token.
        /// </summary>
        public string TokenForCurrentClientAccountId => SessionId;

        /// <summary>
        /// Returns the first restriction whose ClientAccountId equals the current client account
        /// id, or null if none does; CurrentClientAccountId is read again for each element checked.
        /// </summary>
        public IRestrictions CurrentRestrictions {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return AccountInformation.Restrictions.FirstOrDefault(restrictions => restrictions.ClientAccountId == CurrentClientAccountId);
            }
        }

        /// <summary>
        /// Throws if no account information is loaded.
        /// </summary>
        public string CurrentLogonUserName {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return AccountInformation.LogonUserName; }
        }

        public bool IsNewStructureAccount {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return AccountInformation.IsNewAccountStructure(); }
        }

        /// <summary>
        /// Fetches roles from the plugin using the username and session id; when either fails the
        /// IsNullOrEmpty check, the previous Roles stay.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RefreshRoles() {
            if (!v_username.IsNullOrEmpty() && !v_sessionId.IsNullOrEmpty()) {
                Roles = _domainAuthenticationPlugin.GetRoles(v_username, v_sessionId);
            }
        }

        /// <summary>
        /// A failed login returns the plugin response and leaves the session, account and roles
        /// untouched. On success the session is stored first, then the client account is
        /// established and stored in the service, then roles are loaded. The cached account
        /// information is not refreshed here.
        /// </summary>
        public async Task<IAuthenticationDetails> Authenticate(CancellationToken cancellationToken = default) {
            var tokenResponse = await _domainAuthenticationPlugin.Authenticate(v_username, v_password, cancellationToken);

            AnotarLogger.Trace(() => string.Concat("_domainAuthenticationPlugin.AuthenticateWithUsernameAndPassword: ", v_username));

            if (!tokenResponse.IsLoggedIn) {
                return tokenResponse;
            }

            SessionId = tokenResponse.Session;

            await RefreshCurrentTradingAccount(cancellationToken);
            // The roles are read from the account information just established.
            RefreshRoles();

            return tokenResponse;
        }

        /// <summary>
        /// Replaces the cache with a fresh fetch and always reports true.
        /// </summary>
        private async Task<bool> RefreshUserAccountInformation(CancellationToken cancellationToken)
        {
            v_accountInformation = await _tradingAccountsService.GetUserAccountInformation(v_username, v_sessionId, null);
            return true;
        }

        /// <summary>
        /// With a username and session, the plugin reuses the session to establish the client
        /// account and its id is passed on. Otherwise the service receives a null client account
        /// id. The service's task is returned without being awaited here.
        /// </summary>
        private Task RefreshCurrentTradingAccount(CancellationToken cancellationToken) {
            int? clientAccountId = null;

            if (!v_username.IsNullOrEmpty() && !v_sessionId.IsNullOrEmpty()) {
                clientAccountId = _domainAuthenticationPlugin.ReuseSessionAndEstablishClientAccount(v_username, v_sessionId);
                AnotarLogger.Trace(() =>  "ReuseSession: UserName: " + v_username + "  Account Id:" + clientAccountId);
            }

            return _tradingAccountsService.SetUserAccountInformation(v_username, v_sessionId, clientAccountId);
        }

        /// <summary>
        /// Clears the session whatever the plugin reports, so IsAuthenticated then needs a password
        /// login; the cached account information and roles remain.
        /// </summary>
        public async Task<bool> Logout() {
            var loggedOut = await _domainAuthenticationPlugin.Logout(v_username);
            SessionId = null;
            return loggedOut;
        }

        /// <summary>
        /// The id of the current client account's trading account of the given type.
        /// </summary>
        public int GetTradingAccountId(AccountType accountType) {
            return AccountInformation.AllTradingAccounts
                .First(account => account.ClientAccountId == CurrentClientAccountId && account.TradingAccountType == accountType)
                .TradingAccountId;
        }

        public int? GetCurrentAccountOperatorId() {
            return AccountInformation?.AccountOperatorId;
        }

        static User() {
            AnotarLogger = LogManager.GetLogger("AnotarLogger");
        }

        /// <summary>
        /// Null-object user: its getter-only auto-properties are never assigned, so they return
        /// null, false, zero or the enum default. Setters discard their value, and methods return
        /// completed defaults.
        /// </summary>
        private class EmptyUser : IUser {
            /// <summary>
            /// Never assigned, so LoggedInAccountInformation always reads null.
            /// </summary>
            private IUserAccountInformation v_accountInformation;

            private bool v_isMetaTraderUser;

            private bool v_isLoggedFromSessionId;

            private readonly IUserRoles v_roles;

            public string Username {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get;
            }

            public string Password {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get;
            }

            public string SessionId {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get;
            }

            public bool IsAuthenticated {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get;
            }

            public bool IsLoggedFromSessionId {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get;
            }

            public IAccountInformation CurrentTradingAccount {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get;
            }

            public IList<IAccountInformation> TradingAccountsForCurrentlySelectedClientAccount {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get;
            }

            public IUserAccountInformation AccountInformation {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get;
            }

            public IUserAccountInformation LoggedInAccountInformation {
                get { return v_accountInformation; }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set { }
            }

            public bool IsNfaUser {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get;
            }

            public bool IsMetaTraderUser {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return v_isMetaTraderUser; }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set { }
            }

            public UserType UserType {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get;
            }

            public bool IsDMAUser {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get;
            }

            public bool IsLinkedAccount {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get;
            }

            public IRestrictions CurrentRestrictions {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get;
            }

            public bool IsCashEquityUser {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return false; }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set { }
            }

            public int CurrentClientAccountId {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get;
            }

            public string TokenForCurrentClientAccountId => null;

            public string CurrentLogonUserName {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get;
            }

            public bool IsNewStructureAccount {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get;
            }

            public IUserRoles Roles {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void RefreshRoles() {}

            /// <summary>
            /// Completes with a null result rather than a failed login response.
            /// </summary>
            public Task<IAuthenticationDetails> Authenticate(CancellationToken cancellationToken = default) => Task.FromResult<IAuthenticationDetails>(null);

            public Task<bool> Logout() => Task.FromResult(false);

            public int GetTradingAccountId(AccountType accountType) => 0;

            public int? GetCurrentAccountOperatorId() => null;
        }

    }
}

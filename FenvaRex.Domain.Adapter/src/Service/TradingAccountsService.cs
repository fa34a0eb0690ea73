/*
 * Tracks which trading account the signed-in user trades on and stores account information per
 * session. CurrentTradingAccount matches the selected id against the user's trading accounts for
 * the selected client account. It takes the first account when none is selected and caches the
 * match until the selection changes. SetUserAccountInformation fetches client and trading accounts
 * from the endpoint and stores them under the session id, where GetUserAccountInformation reads
 * them back. SwitchTradingAccount re-authenticates with the session, refreshes the stored
 * information, resets the selection to the new account and rebuilds the current user from the
 * session.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading.Tasks;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation;
using JetBrains.Annotations;
using MapsterMapper;
using NLog;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Common.Extensions;
using FenvaRex.Domain.Exceptions;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using static FenvaRex.Domain.Adapter.Common.Localization;
using FenvaRex.Domain.Adapter.Exceptions;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Interfaces.Plugins;

namespace FenvaRex.Domain.Adapter.Service
{
    [ManualIoCRegistration]
    public partial class TradingAccountsService : ITradingAccountsService
    {
        /// <summary>
        /// Public, so callers can match the message of the CriticalException thrown when the client
        /// account has no trading accounts.
        /// </summary>
        public const string NoOpenTradingAccountExceptionMessage = "No open accounts for trading";
        /// <summary>
        /// {0} takes the account type's name, for example "No appropriate trading account found for
        /// trading on SpreadBetting".
        /// </summary>
        public const string NoOpenTradingAccountOfRequestedTypeExceptionMessageFormat = "No appropriate trading account found for trading on {0}";

        private readonly IMapper _mapper;
        /// <summary>
        /// Lazy, so the repository is first resolved when User is read.
        /// </summary>
        private readonly Lazy<IUserRepository> _userRepository;
        private readonly IAccountInformationEndpoint _accountInformationEndpoint;
        private readonly Lazy<IDomainAuthenticationPlugin> _authenticationPlugin;

        /// <summary>
        /// Account information stored per session.
        /// </summary>
        private readonly ConcurrentDictionary<string, IUserAccountInformation> _userAccountInformations = new ConcurrentDictionary<string, IUserAccountInformation>();

        /// <summary>
        /// Cache of the last resolved account. It is used only while its id equals
        /// _selectedTradingAccountId.
        /// </summary>
        private IAccountInformation _currentTradingAccount;
        /// <summary>
        /// Zero means nothing is selected, and CurrentTradingAccount then takes the first account.
        /// </summary>
        private int _selectedTradingAccountId;

        private static readonly Logger AnotarLogger = LogManager.GetCurrentClassLogger();

        public TradingAccountsService(
            IMapper mapper,
            Lazy<IUserRepository> userRepository,
            IAccountInformationEndpoint accountInformationEndpoint,
            Lazy<IDomainAuthenticationPlugin> authenticationPlugin)
        {
            _authenticationPlugin = authenticationPlugin;
            _accountInformationEndpoint = accountInformationEndpoint;
            _mapper = mapper;
            _userRepository = userRepository;
        }

        /// <summary>
        /// Setting a new id leaves the cache in place, but the id check in CurrentTradingAccount
        /// makes the next read resolve the account again.
        /// </summary>
        public int SelectedTradingAccountId { get => _selectedTradingAccountId; set => _selectedTradingAccountId = value; }

        /// <summary>
        /// The type of the current trading account.
        /// </summary>
        public AccountType AccountType => CurrentTradingAccount.TradingAccountType;

        [CanBeNull]
        public IList<IAccountInformation> TradingAccountsForCurrentlySelectedClientAccount =>
            User?.TradingAccountsForCurrentlySelectedClientAccount;

        public IAccountInformation CurrentTradingAccount
        {
            get
            {
                // On a cache hit the stored account still matches the selection, so the user is
                // not read.
                if (_currentTradingAccount != null && _currentTradingAccount.TradingAccountId == _selectedTradingAccountId) return _currentTradingAccount;
                var user = User;

                // No user and a user with no trading accounts both end in the same
                // CriticalException.
                if (user == null || !user.TradingAccountsForCurrentlySelectedClientAccount.Any())
                    throw new CriticalException(localize("Models__Trading_NoMatchingTradingAccount", "No trading account can be found for your username."));

                // With nothing selected, the first account is chosen and kept as the selection.
                // For example, accounts 101 and 102 with selection 0 make the selection 101.
                _selectedTradingAccountId = _selectedTradingAccountId == 0 ? user.TradingAccountsForCurrentlySelectedClientAccount.First().TradingAccountId : _selectedTradingAccountId;

                var currentTradingAccount = user.TradingAccountsForCurrentlySelectedClientAccount.FirstOrDefault(x => x.TradingAccountId == _selectedTradingAccountId);

                // Reached when a non-zero selection names an account that is not in the list, for
                // example selection 205 with accounts 101 and 102.
                if (currentTradingAccount == null)
                {
                    throw new CriticalException($"{localize("Models__Trading_NoMatchingTradingAccount", "No trading account can be found for your username.")}");
                }

                _currentTradingAccount = currentTradingAccount;
                return _currentTradingAccount;
            }
        }

        private IUser User
        {
            get
            {
                // The current user is read from the user repository on every access; no current
                // user means null.
                return _userRepository.Value.TryGetUser(out var user) ? user : null;
            }
        }

        /// <summary>
        /// Null when there is no current user.
        /// </summary>
        public IUserAccountInformation GetCurrentAccountInformation() => User?.AccountInformation;

        /// <summary>
        /// Market settings types and account types share their values up to Cash; All and Crypto
        /// come one later among the account types.
        /// </summary>
        public int GetTradingAccountIdFor(MarketSettingsType marketSettingsType) =>
            GetTradingAccountIdFor(marketSettingsType switch
            {
                MarketSettingsType.All => AccountType.All,
                MarketSettingsType.Crypto => AccountType.Crypto,
                _ => (AccountType)(int)marketSettingsType
            });

        public int GetTradingAccountIdFor(AccountType accountType)
        {
            var tradingAccounts = TradingAccountsForCurrentlySelectedClientAccount;
            if (tradingAccounts == null || !tradingAccounts.Any())
                throw new CriticalException(NoOpenTradingAccountExceptionMessage);

            // The first account of the requested type wins. When no account has that type, the
            // formatted message names the type.
            return tradingAccounts.FirstOrDefault(account => account.TradingAccountType == accountType)?.TradingAccountId
                   ?? throw new CriticalException(string.Format(NoOpenTradingAccountOfRequestedTypeExceptionMessageFormat, accountType));
        }

        public Task<IUserAccountInformation> GetUserAccountInformation(string username, string sessionId, int? clientAccountId = null)
        {
            // A null session id gives null without a lookup, because ConcurrentDictionary does not
            // accept null keys.
            return Task.FromResult(sessionId != null && _userAccountInformations.TryGetValue(sessionId, out var accountInformation) ? accountInformation : null);
        }

        public async Task SetUserAccountInformation(string username, string sessionId, int? clientAccountId)
        {
            // The reply holds the logged-in account together with its linked client accounts.
            var response = await _accountInformationEndpoint.GetClientAndTradingAccount();
            // A linked client account asked for by id is the one the session trades on, found among the reply's links (the account
            // information's LinkedClientAccounts leave out the one whose trading account is selected, as on a reload after a switch).
            var linked = response.LinkedClientAccounts?.FirstOrDefault(account => account.ClientAccounts.Any(client => client.ClientAccountId == clientAccountId));
            // Any entry already stored for the session is overwritten. When clientAccountId is
            // null or no link holds it, the whole reply is mapped with the username passed in.
            _userAccountInformations[sessionId] = _mapper.From(linked ?? response).AddParameters("username", linked?.LogonUser?.LogonUserName ?? username).AdaptToType<IUserAccountInformation>();
        }

        public async Task SwitchTradingAccount(IAccountInformation tradingAccount, string sessionId)
        {
            // Read before the session changes, so the steps below all use the same username.
            var username = User?.Username;

            // Later calls, the account information's among them, carry the session again.
            await _authenticationPlugin.Value.AuthenticateWithSession(username, sessionId);
            // Runs after authentication, so the endpoint call is made under the new session.
            await SetUserAccountInformation(username, sessionId, tradingAccount?.ClientAccountId);

            // Clearing must come before the new id is set, because it resets the selection to
            // zero. A null account leaves the selection at zero, so the next read takes the first
            // account.
            ClearTradingAccount();
            _selectedTradingAccountId = tradingAccount?.TradingAccountId ?? 0;
            // Runs after the selection is set. The current user is rebuilt from the session and
            // its roles are refreshed.
            _userRepository.Value.SetCurrentUserFromSessionId(username, sessionId).RefreshRoles();
        }

        /// <summary>
        /// Resets both fields, so the next read of CurrentTradingAccount resolves again and falls
        /// back to the first account.
        /// </summary>
        public void ClearTradingAccount()
        {
            _selectedTradingAccountId = 0;
            _currentTradingAccount = null;
        }
    }
}

/*
 * After login, picks one of the user's linked accounts, switches to it through the
 * set-new-credentials action, and reports whether a switch happened. The preferred trading account
 * is fetched from preferences alongside the linked accounts and is allowed at most two seconds. If
 * it is missing, the choice falls back to the user's default account and then to the first linked
 * account. A user with no linked accounts gets false and no switch.
 */
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.LinkedAccounts.Interfaces;
using FenvaRex.Mobile.Core.Actions.Login.Interfaces;
using FenvaRex.Mobile.Core.Commands.SetUp.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Settings.Account;
using FenvaRex.Mobile.Core.PresentationObjects.Settings.Account.Interfaces;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.Actions.Login
{
    public class SwitchAccountAfterLoginIfNeededAction : GuardedResultAction<bool>, ISwitchAccountAfterLoginIfNeededAction
    {
        /// <summary>
        /// Upper bound, in milliseconds, on waiting for the preferred trading account before it is
        /// treated as absent.
        /// </summary>
        private const int MaxPreferencesWaitingTimeMs = 2000;

        private readonly IUserRepository _userRepository;
        private readonly ISetNewCredentialsAction _setNewCredentialsAction;
        private readonly ITradingAccountsService _tradingAccountsService;
        private readonly IMvxAsyncCommand _skipTooltipsCommand;
        private readonly IPreferencesRepository _preferencesRepository;

        public SwitchAccountAfterLoginIfNeededAction(IUserRepository userRepository,
                                                      ISetNewCredentialsAction setNewCredentialsAction,
                                                      ITradingAccountsService tradingAccountsService,
                                                      ISkipTooltipsCommandBuilder skipTooltipsCommandBuilder,
                                                      IPreferencesRepository preferencesRepository)
        {
            _userRepository = userRepository;
            _setNewCredentialsAction = setNewCredentialsAction;
            _tradingAccountsService = tradingAccountsService;
            // The builder is called once here, and only its SkipTooltips command is kept.
            _skipTooltipsCommand = skipTooltipsCommandBuilder.Build().SkipTooltips;
            _preferencesRepository = preferencesRepository;
        }

        protected override async Task<bool> Execute(CancellationToken cancellationToken)
        {
            var user = await _userRepository.Get();

            var (userAccountInformation, tradingAccount) = await GetLinkedAccountIfCurrentNotValid(user);

            // A null account means no linked accounts were returned. Every other path picks one,
            // so the result is true whenever at least one linked account exists.
            if (userAccountInformation is null)
                return false;

            await SwitchToNewAccount(user, userAccountInformation, tradingAccount);

            return true;
        }

        /// <summary>
        /// Choice order: preferred account from preferences, then the user's default account, then
        /// the first linked account; with the client account that holds it. Nulls when there are none.
        /// </summary>
        private async Task<(IUserAccountInformation, IAccountInformation)> GetLinkedAccountIfCurrentNotValid(IUser user)
        {
            // Started before the linked accounts are fetched so both requests run at the same
            // time. It is awaited only after the accounts arrive.
            var preferredAccountFuture = TryGetPreferredAccountWithinSpecifiedWaitingTime(MaxPreferencesWaitingTimeMs);

            var linkedAccounts = await user.GetAllAccounts();

            // On this path the preferences task is never awaited.
            if (linkedAccounts is null || linkedAccounts.Count <= 0)
                return default;

            var preferredAccount = await preferredAccountFuture;

            // The preferred account is used only if some linked account's trading accounts contain
            // it, as judged by Contains. A preference for an account that is no longer linked
            // falls through to the next choice.
            if (TryGetTradingAccountIfExists(linkedAccounts, preferredAccount) is IUserAccountInformation matchingAccount)
                return (matchingAccount, preferredAccount);

            if (user.DefaultAccount is not null && TryGetTradingAccountIfExists(linkedAccounts, user.DefaultAccount.CurrentTradingAccount) is IUserAccountInformation defaultAccount)
                return (defaultAccount, user.DefaultAccount.CurrentTradingAccount);

            // Reached only with a non-empty list, so index 0 exists, and it is paired with its own
            // current trading account.
            return (linkedAccounts[0], linkedAccounts[0].CurrentTradingAccount);
        }

        private async Task<IAccountInformation> TryGetPreferredAccountWithinSpecifiedWaitingTime(int maxWaitingTimeMs)
        {
            var tradingAccountFuture = _preferencesRepository.GetPreferredTradingAccount();

            // Whichever task finishes first wins. A preferences reply at 1500 ms returns its Data,
            // while one at 2500 ms loses to the 2000 ms delay and gives null, leaving the default
            // and first-account fallbacks.
            if (await Task.WhenAny(tradingAccountFuture, Task.Delay(maxWaitingTimeMs)) == tradingAccountFuture)
                return (await tradingAccountFuture).Data;

            return null;
        }

        /// <summary>
        /// A null account gives null without searching; otherwise the first linked account whose
        /// trading accounts hold it.
        /// </summary>
        private IUserAccountInformation TryGetTradingAccountIfExists(IPagedResult<IUserAccountInformation> linkedAccounts, IAccountInformation accountInformation)
        {
            return accountInformation is not null
                ? linkedAccounts.Dto.Find(linkedAccount => linkedAccount.AllTradingAccounts.Contains(accountInformation))
                : default;
        }

        private async Task SwitchToNewAccount(IUser user, IUserAccountInformation userAccountInformation, IAccountInformation tradingAccount)
        {
            await _setNewCredentialsAction.ExecuteGuarded(GetAccountToLinkPO(user, userAccountInformation, tradingAccount));
        }

        private ILinkedAccountPO GetAccountToLinkPO(IUser user, IUserAccountInformation userAccountInformation, IAccountInformation tradingAccount)
        {
            // The username comes from the user, the password and passkey from the chosen linked
            // account, and the trading account from the selection.
            return new LinkedAccountPO
            {
                Username = user.Username,
                Password = userAccountInformation.AuthenticationPassword,
                Passkey = userAccountInformation.AuthenticationPasskey,
                TradingAccount = tradingAccount
            };
        }
    }
}

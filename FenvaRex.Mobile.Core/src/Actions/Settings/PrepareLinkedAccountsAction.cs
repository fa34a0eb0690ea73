/*
 * Builds the linked-account rows for the signed-in user. It reads the user from the repository and
 * walks the user's own client account, then any linked client accounts. Each trading account under
 * each of them becomes a LinkedAccountPO carrying its ids, type, status, name, group and the logon
 * credentials used for a switch. The list is built synchronously and returned in a completed task.
 * The OnException fallback yields an empty sequence.
 */
using MapsterMapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Settings.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Settings.Account;
using FenvaRex.Mobile.Core.PresentationObjects.Settings.Account.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Settings
{
    public class PrepareLinkedAccountsAction : GuardedResultAction<IEnumerable<ILinkedAccountPO>>, IPrepareLinkedAccountsAction
    {
        private readonly IUserRepository _userRepository;
        private readonly IMapper _mapper;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PrepareLinkedAccountsAction(IUserRepository userRepository, IMapper mapper) => (_userRepository, _mapper) = (userRepository, mapper);

        /// <summary>
        /// The user's own client account's trading accounts first, then those of the client accounts
        /// linked to it; the one the user is on is the selected one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override Task<IEnumerable<ILinkedAccountPO>> Execute(CancellationToken cancellationToken = default)
        {
            var user = _userRepository.GetUser();
            var accountInformation = user.AccountInformation;
            // A null LinkedClientAccounts counts as no links, so a user without linked accounts
            // still gets rows for their own account. The user's own account is always first.
            var accounts = new[] { accountInformation }.Concat(accountInformation.LinkedClientAccounts ?? Enumerable.Empty<FenvaRex.Domain.Models.Interfaces.IUserAccountInformation>());
            // ToList builds every row now, not when the caller enumerates. Example: an own account
            // with 2 trading accounts and one linked account with 1 gives 3 rows, in that order.
            return Task.FromResult<IEnumerable<ILinkedAccountPO>>(accounts.SelectMany(account => account.AllTradingAccounts.Select(tradingAccount => LinkedAccount(user, account, tradingAccount))).ToList());
        }

        /// <summary>
        /// A trading account's row, with the credentials a switch to it logs on with (as the log-in's switch takes them).
        /// </summary>
        private static ILinkedAccountPO LinkedAccount(FenvaRex.Domain.Models.Interfaces.IUser user, FenvaRex.Domain.Models.Interfaces.IUserAccountInformation account, FenvaRex.Domain.Models.Interfaces.IAccountInformation tradingAccount)
        {
            // The group name comes from the first ClientAccounts entry, or is null when that list
            // is null or empty. The username is taken from the user, while the password and
            // passkey come from the client account that owns this row. A row is selected by id
            // equality, so the same trading account id under two client accounts would select both
            // rows.
            return new LinkedAccountPO(tradingAccount.TradingAccountId, [tradingAccount.TradingAccountCode], account.LogonUserName,
                tradingAccount.TradingAccountType, tradingAccount.TradingAccountStatus, tradingAccount.TradingAccountName, account.ClientAccountId,
                account.ClientAccounts?.FirstOrDefault()?.AccountGroupName)
            {
                IsSelected = tradingAccount.TradingAccountId == user.CurrentTradingAccount?.TradingAccountId, TradingAccount = tradingAccount,
                Username = user.Username, Password = account.AuthenticationPassword, Passkey = account.AuthenticationPasskey
            };
        }

        /// <summary>
        /// The fallback returns an already completed task holding an empty sequence.
        /// </summary>
        protected override Func<Task<IEnumerable<ILinkedAccountPO>>> OnException
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => () => Task.FromResult(Enumerable.Empty<ILinkedAccountPO>());
        }
    }
}

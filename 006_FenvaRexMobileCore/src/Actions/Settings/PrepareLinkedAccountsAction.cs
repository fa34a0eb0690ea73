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
    /// <summary>
    /// Builds the linked accounts shown in settings. The user repository supplies the data and
    /// Mapster maps it to presentation objects.
    /// </summary>
    public class PrepareLinkedAccountsAction : GuardedResultAction<IEnumerable<ILinkedAccountPO>>, IPrepareLinkedAccountsAction
    {
        private readonly IUserRepository _userRepository;
        private readonly IMapper _mapper;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PrepareLinkedAccountsAction(IUserRepository userRepository, IMapper mapper) => (_userRepository, _mapper) = (userRepository, mapper);

        /// <summary>
        /// The user's own client account first, then the client accounts linked to it; the one the
        /// user is on is the selected one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override Task<IEnumerable<ILinkedAccountPO>> Execute(CancellationToken cancellationToken = default)
        {
            var user = _userRepository.GetUser();
            var accountInformation = user.AccountInformation;
            var accounts = new[] { accountInformation }.Concat(accountInformation.LinkedClientAccounts ?? Enumerable.Empty<FenvaRex.Domain.Models.Interfaces.IUserAccountInformation>());
            return Task.FromResult<IEnumerable<ILinkedAccountPO>>(accounts.Select(account => LinkedAccount(account, user.CurrentClientAccountId)).ToList());
        }

        /// <summary>
        /// A client account's row: its first trading account names it, all its trading accounts' codes follow.
        /// </summary>
        private static ILinkedAccountPO LinkedAccount(FenvaRex.Domain.Models.Interfaces.IUserAccountInformation account, int selectedClientAccountId)
        {
            var tradingAccount = account.AllTradingAccounts.First();
            return new LinkedAccountPO(tradingAccount.TradingAccountId, account.AllTradingAccounts.Select(a => a.TradingAccountCode).ToList(), account.LogonUserName,
                tradingAccount.TradingAccountType, tradingAccount.TradingAccountStatus, tradingAccount.TradingAccountName, account.ClientAccountId,
                account.ClientAccounts?.FirstOrDefault()?.AccountGroupName) { IsSelected = account.ClientAccountId == selectedClientAccountId, TradingAccount = tradingAccount };
        }

        /// <summary>
        /// On failure the action yields an empty sequence instead of an error, so the settings
        /// screen shows no linked accounts rather than failing.
        /// </summary>
        protected override Func<Task<IEnumerable<ILinkedAccountPO>>> OnException
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => () => Task.FromResult(Enumerable.Empty<ILinkedAccountPO>());
        }
    }
}

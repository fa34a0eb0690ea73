using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.LinkedAccounts.Interfaces;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.PresentationObjects.Settings.Account.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using MvvmCross.Plugin.Messenger;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Core.Services.Interfaces;
using ICredentialsHolderReadOnly= SOLRIRO.FenvaRex.Common.ICredentialsHolderReadOnly;

namespace FenvaRex.Mobile.Core.Actions.LinkedAccounts
{
    /// <summary>
    /// Moves the session to another linked client account: the session's account information is set
    /// to the chosen account and the user is made again on it.
    /// </summary>
    public class SetNewCredentialsAction : GuardedAction<ILinkedAccountPO>, ISetNewCredentialsAction
    {
        private readonly ITradingAccountsService _tradingAccountsService;
        private readonly IFenvaRexService _fenvaRexService;
        private readonly ICredentialsHolderReadOnly _credentialsHolder;
        private readonly IUserRepository _userRepository;

        public SetNewCredentialsAction(ITradingAccountsService tradingAccountsService,
                                       IUserRepository userRepository,
                                       IFenvaRexService fenvaRexService,
                                       ICredentialsHolderReadOnly credentialsHolder)
        {
            _tradingAccountsService = tradingAccountsService;
            _fenvaRexService = fenvaRexService;
            _credentialsHolder = credentialsHolder;
            _userRepository = userRepository;
        }

        protected override async Task Execute(ILinkedAccountPO parameter, CancellationToken cancellationToken = default)
        {
            // Captured before the switch: a linked client account is reached on the same log-on and
            // session, which the switch re-establishes on the chosen client account.
            var currentSession = _credentialsHolder.CurrentSessionId;
            var username = _userRepository.GetUser().Username;

            await _tradingAccountsService.SetUserAccountInformation(username, currentSession, parameter.TradingAccount?.ClientAccountId ?? parameter.ClientAccountId);
            _tradingAccountsService.ClearTradingAccount();

            // The chosen account's credentials are held in place of the log-on's; the session is
            // then held again for them.
            await UpdateCredentials(parameter);
            await _credentialsHolder.SetCurrentUsername(parameter.Username ?? username);
            await _credentialsHolder.SetCurrentSessionId(currentSession);

            // The user is made again on the session, so it reads the chosen account and its roles.
            _userRepository.SetCurrentUserFromSessionId(username, currentSession).RefreshRoles();
        }

        private async Task UpdateCredentials(ILinkedAccountPO parameter)
        {
            var username = parameter.Username;

            _credentialsHolder.CurrentPasskey = parameter.Passkey;
            _credentialsHolder.CurrentPassword = parameter.Password;
            await _credentialsHolder.SetCurrentUsername(username);

            // Clears the stored session id so the old one is no longer held for the new
            // credentials.
            await _credentialsHolder.SetCurrentSessionId(string.Empty);
        }
    }
}

/*
 * Switches the app onto a linked account's credentials. The current session id is captured first,
 * and any old session is then dropped through the service. The holder then gets the new passkey,
 * password and username with its session id cleared, and the user is reloaded. Last, the trading
 * account switch runs with the captured session id.
 */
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
            // Read before UpdateCredentials, which resets the holder's session id to an empty
            // string. Reading it afterwards would hand the empty value to both the removal and the
            // switch.
            var currentSession = _credentialsHolder.CurrentSessionId;

            await _fenvaRexService.RemoveIxviVioSessionIfRequired(currentSession);

            await UpdateCredentials(parameter);

            // Runs only after the holder already carries the new username and credentials.
            await _userRepository.RefreshUser();
            await _tradingAccountsService.SwitchTradingAccount(parameter.TradingAccount, currentSession);
        }

        private async Task UpdateCredentials(ILinkedAccountPO parameter)
        {
            var username = parameter.Username;

            _credentialsHolder.CurrentPasskey = parameter.Passkey;
            _credentialsHolder.CurrentPassword = parameter.Password;
            await _credentialsHolder.SetCurrentUsername(username);

            // Clearing the session id leaves the holder with no session from the previous account.
            await _credentialsHolder.SetCurrentSessionId(string.Empty);
        }
    }
}

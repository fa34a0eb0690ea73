/*
 * Shows a yes/no dialog with a localized title and message. When the user answers yes, it runs the
 * open-crypto-trading-account action through its guarded entry. Any other answer ends the action
 * with nothing done.
 */
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Markets.Interfaces;
using FenvaRex.Mobile.Core.Actions.Users.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Users
{
    /// <summary>
    /// Asks a user with no crypto account, who opened a crypto market's ticket, whether to enable crypto trading; a yes opens
    /// the enable-crypto page.
    /// </summary>
    public class RequestPermissionForTradingCryptoAction : GuardedAction, IRequestPermissionForTradingCryptoAction
    {
        private readonly ICommonDialogsService _dialogsService;
        private readonly ILocalizationProvider _localizationProvider;
        private readonly IOpenCryptoTradingAccountAction _openCryptoTradingAccountAction;

        /// <summary>
        /// The constructor stores the three services as given.
        /// </summary>
        public RequestPermissionForTradingCryptoAction(ICommonDialogsService dialogsService, ILocalizationProvider localizationProvider,
            IOpenCryptoTradingAccountAction openCryptoTradingAccountAction)
        {
            _dialogsService = dialogsService;
            _localizationProvider = localizationProvider;
            _openCryptoTradingAccountAction = openCryptoTradingAccountAction;
        }

        protected override async Task Execute(CancellationToken cancellationToken = default)
        {
            // The keys EnableCrypto and EnableCryptoToTrade give the dialog's two texts. Only a
            // true answer goes on to the account action, which gets the cancellation token.
            if (await _dialogsService.SimpleYesNoDialog(_localizationProvider["EnableCrypto"], _localizationProvider["EnableCryptoToTrade"]))
                await _openCryptoTradingAccountAction.ExecuteGuarded(cancellationToken);
        }
    }
}

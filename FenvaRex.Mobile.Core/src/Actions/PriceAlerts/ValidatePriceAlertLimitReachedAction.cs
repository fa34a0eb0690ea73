/*
 * Stops a new price alert once the user holds the maximum number of alerts. Below the limit
 * nothing changes; at or above it the create button is disabled, the localized limit message is
 * stored as the screen's error and the same message is shown in a dialog.
 */
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Resouces;
using System.Threading;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Actions.PriceAlerts
{
    public class ValidatePriceAlertLimitReachedAction : GuardedDataContextAction<IPriceAlertDetailsViewModel, int>, IValidatePriceAlertLimitReachedAction
    {
        private readonly ICommonDialogsService _dialogService;
        private readonly ILocalizationProvider _localizationProvider;

        public ValidatePriceAlertLimitReachedAction(ICommonDialogsService dialogService,
            ILocalizationProvider localizationProvider)
        {
            _dialogService = dialogService;
            _localizationProvider = localizationProvider;
        }

        /// <summary>
        /// Given the most alerts a user may hold: when the user's alerts reach it the screen cannot
        /// create one more, and the user is told so.
        /// </summary>
        protected override async Task Execute(int maximumAlertsCount, CancellationToken cancellationToken = default)
        {
            // Equality also blocks: with a maximum of 10, a count of 9 returns here, while a count
            // of 10 disables creation.
            if (DataContext.AlertsCount < maximumAlertsCount)
                return;

            // The text comes from the localization provider, so the error field and the dialog
            // show the same translated message.
            var message = _localizationProvider[TranslationKeys.PriceAlertLimitReached];
            // The button and the error are set before awaiting the dialog, so the screen already
            // shows the blocked state while the dialog is open.
            DataContext.CreateAlertButtonEnabled = false;
            DataContext.AlertError = message;
            await _dialogService.ShowInfoDialog(message);
        }
    }
}

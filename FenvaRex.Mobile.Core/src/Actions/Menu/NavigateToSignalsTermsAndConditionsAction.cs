/*
 * Shows a two-button dialog whose title is the localized smart-signals string and whose message is
 * the signals terms text from the interesting-items plugin. Only a press of the first button, Ok,
 * hands over to the confirm action, which runs guarded with the same cancellation token. Cancel,
 * or a null dialog result, ends the action with no further effect.
 */
using FenvaRex.Domain.Interfaces.Plugins;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Menu.Interfaces;
using FenvaRex.Domain.Constants;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using MvvmCross.Navigation;

namespace FenvaRex.Mobile.Core.Actions.Menu
{
    public class NavigateToSignalsTermsAndConditionsAction
        : GuardedAction,
          INavigateToSignalsTermsAndConditionsAction
    {
        /// <summary>
        /// Replaces a null or empty terms text so that the dialog's message is never null or empty;
        /// for example, terms "" give the message " ".
        /// </summary>
        public const string TokenForEmptyText = " ";

        private readonly IMvxNavigationService _navigationService;
        private readonly IInterestingItemsPlugin _interestingItemsPlugin;
        private readonly IOnConfirmSignalsTermsAndConditionsAction _onConfirmSignalsTermsAndConditionsAction;
        private readonly IDialogService _dialogService;
        private readonly ILocalizationProvider _localizationProvider;

        public NavigateToSignalsTermsAndConditionsAction(
            IMvxNavigationService navigationService,
            IInterestingItemsPlugin interestingItemsPlugin,
            IOnConfirmSignalsTermsAndConditionsAction onConfirmSignalsTermsAndConditionsAction,
            IDialogService dialogService,
            ILocalizationProvider localizationProvider)
        {
            _dialogService = dialogService;
            _localizationProvider = localizationProvider;
            _navigationService = navigationService;
            _interestingItemsPlugin = interestingItemsPlugin;
            _onConfirmSignalsTermsAndConditionsAction = onConfirmSignalsTermsAndConditionsAction;
        }

        /// <summary>
        /// Shows the signals' terms (a blank text when the account has none); accepting them opens the signals.
        /// </summary>
        protected override async Task Execute(CancellationToken cancellationToken = default)
        {
            var terms = _interestingItemsPlugin.GetItem(InterestingItems.SignalTermsAndConditionsText);
            // The dialog is awaited before anything else happens. Ok is added as the first button
            // and Cancel as the second, which is what the DialogOption.First check below relies
            // on.
            var result = await _dialogService.ShowDialog(DialogBuilder.Builder
                .AddTitle(_localizationProvider["SmartSignals"])
                .AddMessage(string.IsNullOrEmpty(terms) ? TokenForEmptyText : terms)
                .AddFirstButton(_localizationProvider[nameof(AppResources.Ok)])
                .AddSecondButton(_localizationProvider[nameof(AppResources.Cancel)]).Create());

            // The null-conditional makes a missing result behave like Cancel.
            if (result?.Option == DialogOption.First)
                await _onConfirmSignalsTermsAndConditionsAction.ExecuteGuarded(cancellationToken);
        }
    }
}

/*
 * Opens the feedback screen through the extended navigation service and waits for the result it
 * closes with. Only a non-null result that evaluates as true makes it ask the messenger, with
 * itself as sender, to show a localized snackbar saying the feedback was sent. Any other outcome
 * ends the command quietly.
 */
using System.Reactive.Linq;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Menu.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Services.Navigation.Interfaces;
using FenvaRex.Domain;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Menu.Interfaces;
using MvvmCross.Plugin.Messenger;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Extensions.MessengerExtensions;
using FenvaRex.Mobile.Core.NavigationResult;
using FenvaRex.Mobile.Core.Payloads.Snackbars;
using FenvaRex.Mobile.Core.ViewModels.Menu;

namespace FenvaRex.Mobile.Core.Commands.Menu
{
    /// <summary>
    /// Command builder for opening feedback, holding navigation, messaging, localization and
    /// interesting-items dependencies.
    /// </summary>
    public class OpenFeedbackCommandBuilder : AsyncGuardedCommandBuilder, IOpenFeedbackCommandBuilder
    {
        private readonly IExtendedMvxNavigationService _navigationService;
        private readonly IMvxMessenger _messenger;
        private readonly ILocalizationProvider _localizationProvider;
        private readonly IInterestingItemsRepository _interestingItemsRepository;

        public OpenFeedbackCommandBuilder(
            IExtendedMvxNavigationService navigationService, 
            IMvxMessenger messenger,
            ILocalizationProvider localizationProvider,
            IInterestingItemsRepository interestingItemsRepository)
        {
            _navigationService = navigationService;
            _messenger = messenger;
            _localizationProvider = localizationProvider;
            _interestingItemsRepository = interestingItemsRepository;
        }
        
        /// <summary>
        /// The long-operation notice is off for this command, unlike the signals and market
        /// commands.
        /// </summary>
        protected override bool ShouldNotifyAboutLongOperation => false;

        /// <summary>
        /// Opens the feedback screen; when it closes having sent the feedback, a snackbar says so.
        /// </summary>
        protected override async Task ExecuteCommandAction(CancellationToken cancellationToken = default)
        {
            // The await lasts until the feedback screen closes and hands back its RefBool result,
            // and the cancellation token is passed on to the navigation.
            var sent = await _navigationService.Navigate<FeedbackViewModel, RefBool>(cancellationToken: cancellationToken);
            // The null check runs first, and && stops there, so a screen that returns no result
            // never has sent tested as a boolean and shows no snackbar.
            if (sent != null && sent)
            {
                // The snackbar key tags this message, and its text is looked up from the
                // localization provider at the moment the snackbar is requested.
                _messenger.RequestDisplayingSnackbar(this, new SnackbarPayload
                {
                    Key = SnackbarKeys.FeedbackHasBeenSent,
                    Message = _localizationProvider["SupportViewModelFeedbackSentSnackbar"]
                });
            }
        }
    }
}

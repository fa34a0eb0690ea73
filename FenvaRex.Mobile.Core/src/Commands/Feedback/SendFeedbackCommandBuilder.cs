/*
 * Sends the feedback held by the attached view model and, only when the send reports success,
 * opens the system browser at a feedback-process URL taken from the interesting-items repository.
 * The send action gets the command's execution context together with the view model's feedback
 * object in one parameter. Only a user interaction may trigger the command; any other action
 * source throws when it is attached.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Domain.Constants;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters;
using FenvaRex.Mobile.Core.Actions.Feedback.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Feedback.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Services.Navigation.Interfaces;
using FenvaRex.Mobile.Core.Utilities;
using FenvaRex.Mobile.Core.ViewModels.Menu.Interfaces;
using Xamarin.Essentials;

namespace FenvaRex.Mobile.Core.Commands.Feedback
{
    public class SendFeedbackCommandBuilder : AsyncGuardedDataContextCommandBuilder<IFeedbackViewModel>, ISendFeedbackCommandBuilder
    {
        private readonly ISendFeedbackAction _sendFeedbackAction;
        private readonly IInterestingItemsRepository _interestingItemsRepository;
        private readonly IExtendedMvxNavigationService _navigationService;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SendFeedbackCommandBuilder(
            ISendFeedbackAction sendFeedbackAction,
            IInterestingItemsRepository interestingItemsRepository,
            IExtendedMvxNavigationService navigationService)
        {
            _sendFeedbackAction = sendFeedbackAction;
            _interestingItemsRepository = interestingItemsRepository;
            _navigationService = navigationService;
        }

        /// <summary>
        /// True marks this as a long operation for the base class.
        /// </summary>
        protected override bool ShouldNotifyAboutLongOperation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => true;
        }

        /// <summary>
        /// Read from the repository on each access rather than stored, so the value current at send
        /// time is used.
        /// </summary>
        private string FeedbackProcessUrl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _interestingItemsRepository.GetItem(InterestingItems.FeedbackProcessUrl);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnActionSourceAttached(ActionSource actionSource)
        {
            switch (actionSource)
            {
                case ActionSource.UserInteraction:
                    break;
                default:
                    throw new ArgumentOutOfRangeException($"No logic is implemented for {nameof(ActionSource)} {actionSource}");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override async Task ExecuteCommandAction(CancellationToken cancellationToken = default)
        {
            // The boolean result is the only signal used here; a false return stops the command
            // before the browser step.
            var success = await _sendFeedbackAction.DoSendFeedbackAction(new SendFeedbackParameter(ExecutionContext, DataContext.FeedbackPO));

            // On failure the feedback page stays as it is and no browser opens.
            if (success == false)
            {
                return;
            }

            // The page was dismissed by its own success handler before the browser opens, so that
            // returning to the app does not land back on a feedback form that was already sent.
            await Browser.OpenAsync(FeedbackProcessUrl);
        }
    }
}

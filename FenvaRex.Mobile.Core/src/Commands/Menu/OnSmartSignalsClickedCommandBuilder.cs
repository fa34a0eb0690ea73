/*
 * Handles a tap on smart signals in the menu by reading the stored client preference for the
 * signals terms and conditions. If the terms were viewed, the smart signals page opens. Otherwise
 * the terms-and-conditions action runs instead. The preference read and both navigations use
 * ConfigureAwait(false), so the code after each await may continue off the captured context.
 */
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Menu.Interfaces;
using MvvmCross.Navigation;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Menu.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.Menu
{
    public class OnSmartSignalsClickedCommandBuilder : AsyncGuardedCommandBuilder, IOnSmartSignalsClickedCommandBuilder
    {
        private readonly IMvxNavigationService _navigationService;
        private readonly IClientPreferencesRepository _clientPreferencesRepository;
        private readonly INavigateToSignalsTermsAndConditionsAction _navigateToSignalsTermsAndConditionsAction;

        public OnSmartSignalsClickedCommandBuilder(
            IMvxNavigationService navigationService,
            IClientPreferencesRepository clientPreferencesRepository,
            INavigateToSignalsTermsAndConditionsAction navigateToSignalsTermsAndConditionsAction)
        {
            _navigationService = navigationService;
            _clientPreferencesRepository = clientPreferencesRepository;
            _navigateToSignalsTermsAndConditionsAction = navigateToSignalsTermsAndConditionsAction;
        }

        protected override bool ShouldNotifyAboutLongOperation => true;

        /// <summary>
        /// Both attach hooks only forward to the base class.
        /// </summary>
        protected override void OnActionSourceAttached(
            ExecutionContextInfrastructure.Enums.ActionSource actionSource)
        {
            base.OnActionSourceAttached(actionSource);
        }

        protected override void OnInvocationOriginAttached(
            ExecutionContextInfrastructure.Enums.InvocationOrigin invocationOrigin)
        {
            base.OnInvocationOriginAttached(invocationOrigin);
        }

        /// <summary>
        /// The cancellation token is not passed on, because the private method takes none.
        /// </summary>
        protected override Task ExecuteCommandAction(CancellationToken cancellationToken = default) =>
            PerformSmartSignalsClickedCommandBuilderAction();

        private async Task PerformSmartSignalsClickedCommandBuilderAction()
        {
            // The stored flag says whether the terms were viewed. Its Value alone decides the
            // branch below, whatever the local name suggests.
            var hasAgreed = (await _clientPreferencesRepository.HasViewedSignalsTermsAndConditions()
                                                                .ConfigureAwait(false)).Value;

            if(hasAgreed)
            {
                // The smart signals page is opened by its view-model interface, with no
                // parameters.
                await _navigationService.Navigate<ViewModels.Interfaces.ISmartSignalsViewModel>()
                                    .ConfigureAwait(false);
            }
            else
            {
                // Runs with no arguments. What the terms flow does afterwards is left entirely to
                // that action.
                await _navigateToSignalsTermsAndConditionsAction.ExecuteGuarded()
                                                                .ConfigureAwait(false);
            }
        }
    }
}

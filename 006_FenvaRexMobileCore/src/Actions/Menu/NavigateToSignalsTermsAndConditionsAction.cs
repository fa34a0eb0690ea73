using FenvaRex.Domain.Interfaces.Plugins;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Menu.Interfaces;
using FenvaRex.Mobile.Core.ValueObjects;
using MvvmCross.Navigation;

namespace FenvaRex.Mobile.Core.Actions.Menu
{
    /// <summary>
    /// Opens the signals terms page, passing in the action that runs when the terms are confirmed.
    /// </summary>
    public class NavigateToSignalsTermsAndConditionsAction
        : GuardedAction,
          INavigateToSignalsTermsAndConditionsAction
    {
        /// <summary>
        /// A single space rather than an empty string, used as the text where none is given.
        /// </summary>
        public const string TokenForEmptyText = " ";

        private readonly IMvxNavigationService _navigationService;
        private readonly IInterestingItemsPlugin _interestingItemsPlugin;
        private readonly IOnConfirmSignalsTermsAndConditionsAction _onConfirmSignalsTermsAndConditionsAction;

        public NavigateToSignalsTermsAndConditionsAction(
            IMvxNavigationService navigationService,
            IInterestingItemsPlugin interestingItemsPlugin,
            IOnConfirmSignalsTermsAndConditionsAction onConfirmSignalsTermsAndConditionsAction)
        {
            _navigationService = navigationService;
            _interestingItemsPlugin = interestingItemsPlugin;
            _onConfirmSignalsTermsAndConditionsAction = onConfirmSignalsTermsAndConditionsAction;
        }
    }
}

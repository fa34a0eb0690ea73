/*
 * Keeps the MvvmCross navigation service given to it, for an action that takes close-position
 * preparation parameters.
 */
using FenvaRex.Mobile.Core.Actions.Base;
using MvvmCross.Navigation;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Positions
{
    public partial class NavigateToClosePositionAction : GuardedAction<IClosePositionsPrepareParams>, INavigateToClosePositionAction
    {
        private readonly IMvxNavigationService _navigationService;

        public NavigateToClosePositionAction(IMvxNavigationService navigationService)
        {
            _navigationService = navigationService;
        }
    }
}

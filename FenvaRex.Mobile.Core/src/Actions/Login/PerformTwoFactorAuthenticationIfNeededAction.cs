/*
 * Decides during log-in whether a second authentication factor is needed and, if so, shows the
 * second-factor screen and returns what it reports. Execute passes the authentication details
 * straight to the helper. The helper returns false without navigating when the details are null or
 * two-factor authentication is off. Otherwise it awaits the navigation result of the two-factor
 * view model and turns it into the action's bool.
 */
using System;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Login.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.Navigation.Interfaces;
using FenvaRex.Mobile.Core.Services.PerformanceKPI.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;

namespace FenvaRex.Mobile.Core.Actions.Login
{
    public class PerformTwoFactorAuthenticationIfNeededAction : GuardedResultAction<IAuthenticationDetails, bool>,
        IPerformTwoFactorAuthenticationIfNeededAction
    {
        private readonly IExtendedMvxNavigationService _navigationService;
        private readonly IPerformanceKPIService _performanceKpiService;
        private readonly IFullScreenActionsService _fullScreenActionsService;

        #region Constructor

        public PerformTwoFactorAuthenticationIfNeededAction(
            IExtendedMvxNavigationService navigationService,
            IPerformanceKPIService performanceKpiService,
            IFullScreenActionsService fullScreenActionsService)
        {
            _navigationService = navigationService;
            _performanceKpiService = performanceKpiService;
            _fullScreenActionsService = fullScreenActionsService;
        }

        #endregion Constructor

        #region Methods

        protected override Task<bool> Execute(IAuthenticationDetails parameter, System.Threading.CancellationToken cancellationToken = default) =>
            ShowTwoFactorAuthenticationIfNeededAsync(parameter);

        /// <summary>
        /// Returns false (no code needed) when the details are null or 2FA is not enabled.
        /// Otherwise it opens the second-factor screen.
        /// </summary>
        private async Task<bool> ShowTwoFactorAuthenticationIfNeededAsync(IAuthenticationDetails authenticationDetails)
        {
            // The variable is declared as RefBool, assigned from a bool and later returned as a
            // bool, so this relies on conversions both ways between RefBool and bool.
            NavigationResult.RefBool noCodeNeededResult = false;

            if (authenticationDetails is null)
                return noCodeNeededResult;

            var authenticationContext = authenticationDetails;

            if (!authenticationContext.IsTwoFactorAuthenticationEnabled)
                return noCodeNeededResult;

            // The call awaits until the two-factor screen closes with a RefBool result, and the
            // same details object is passed to that screen as its parameter.
            var twoFactorAuthenticationNavigationResult = await _navigationService
                .Navigate<TwoFactorAuthenticationViewModel, IAuthenticationDetails, NavigationResult.RefBool>(authenticationDetails);
            // A null navigation result yields true, unlike the two early exits above, which yield
            // false.
            if (twoFactorAuthenticationNavigationResult is null)
            {
                return true;
            }

            // Otherwise the RefBool's conversion to bool gives the value the two-factor screen
            // set.
            return twoFactorAuthenticationNavigationResult;
        }

        #endregion Methods
    }
}

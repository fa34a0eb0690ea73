using System;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Login.Interfaces;
using FenvaRex.Mobile.Core.NavigationParameters;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.Navigation.Interfaces;
using FenvaRex.Mobile.Core.Services.PerformanceKPI.Interfaces;
using FenvaRex.Mobile.Core.Services.PerformanceKPI.KPIMeasures;
using FenvaRex.Mobile.Core.ViewModels.OnBoarding;

namespace FenvaRex.Mobile.Core.Actions.Login
{
    /// <summary>
    /// Decides whether a second login factor is shown. The bool result is true when the user
    /// cancels the second-factor screen.
    /// </summary>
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
        /// Returns false (no code needed) when the details or context are null, 2FA is not
        /// required, or the PIN check status is Invalid. Otherwise it shows the full-screen
        /// second-factor flow.
        /// </summary>
        private async Task<bool> ShowTwoFactorAuthenticationIfNeededAsync(IAuthenticationDetails authenticationDetails)
        {
            var noCodeNeededResult = new NavigationResult.RefBool(false);

            if (authenticationDetails?.Context is null)
                return noCodeNeededResult;

            var authenticationContext = authenticationDetails.Context;

            if (!authenticationContext.IsTwoFactorAuthenticationRequired || authenticationContext.CheckPinService.Status == CheckPinStatus.Invalid)
                return noCodeNeededResult;

            var twoFactorAuthenticationNavigationResult = await _fullScreenActionsService
                .ShowTwoFactorAuthenticationAsync(new TwoFactorAuthenticationNavigationParameters
                {
                    UserGuid = authenticationDetails.UserGuid,
                    ClientAccountId = authenticationDetails.ClientAccountId,
                    InvalidAuthenticationContext = false
                });
            // A cancelled second-factor screen maps to true, so callers can tell a user cancel
            // apart from a skipped check.
            if (twoFactorAuthenticationNavigationResult.IsCanceled)
            {
                return new NavigationResult.RefBool(true);
            }

            // Returned as-is when not cancelled; the navigation result's own value becomes the
            // bool.
            return twoFactorAuthenticationNavigationResult;
        }

        #endregion Methods
    }
}

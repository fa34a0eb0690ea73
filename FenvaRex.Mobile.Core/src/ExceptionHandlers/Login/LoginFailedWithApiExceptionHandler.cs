/*
 * Login-specific handler for failed API calls that adds nothing to its base class; all behaviour
 * comes from the login API exception handler base.
 */
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;
using FenvaRex.Mobile.Core.Models;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.PerformanceKPI.Interfaces;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.ExceptionHandlers.Login
{
    public class LoginFailedWithApiExceptionHandler : LoginFailedApiExceptionHandlerBase
    {
        /// <summary>
        /// Forwards the localization, messenger, performance KPI, analytics and full-screen actions
        /// services to the base constructor in the same order.
        /// </summary>
        public LoginFailedWithApiExceptionHandler(
            ILocalizationProvider localizationProvider,
            IMvxMessenger messenger,
            IPerformanceKPIService performanceKPIService,
            IAnalyticsService analyticsService,
            IFullScreenActionsService fullScreenActionsService)
            : base(localizationProvider, messenger, performanceKPIService, analyticsService, fullScreenActionsService)
        {
        }
    }
}

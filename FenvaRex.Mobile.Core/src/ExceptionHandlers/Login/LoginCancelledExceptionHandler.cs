/*
 * Handles an OperationCanceledException raised by the authenticate step, the log-in action or the
 * log-in command builder. It awaits the removal of the full-screen overlay and then marks handling
 * finished; no message or dialog is produced. The constructor stores three services, and Handle
 * reads only the overlay service.
 */
using FenvaRex.Mobile.Core.Actions.Login.Interfaces;
using FenvaRex.Mobile.Core.Commands.Login.Interfaces;
using FenvaRex.Mobile.Core.ExceptionHandlers.Attributes;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.PerformanceKPI.Interfaces;
using FenvaRex.Mobile.Shared.Infrastructure.Helpers.v2;
using FenvaRex.Mobile.Shared.Infrastructure.v2.Constants;
using System;

namespace FenvaRex.Mobile.Core.ExceptionHandlers.Login
{
    [ExceptionHandlerFor(
        typeof(IAuthenticateAction),
        typeof(ILogInAction),
        typeof(ILogInCommandBuilder))]
    public class LoginCancelledExceptionHandler : ExceptionHandler<OperationCanceledException>
    {
        private readonly IPerformanceKPIService _performanceKPIService;
        private readonly IAnalyticsService _analyticsService;
        private readonly IFullScreenActionsService _fullScreenActionsService;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LoginCancelledExceptionHandler(IPerformanceKPIService performanceKPIService, IAnalyticsService analyticsService, IFullScreenActionsService fullScreenActionsService)
        {
            _performanceKPIService = performanceKPIService;
            _analyticsService = analyticsService;
            _fullScreenActionsService = fullScreenActionsService;
        }

        /// <summary>
        /// A log-in the user cancelled is no failure: the full-screen log-in overlay goes and nothing is shown.
        /// </summary>
        public override async Task Handle(IExceptionHandlingAction<OperationCanceledException> exceptionHandlingAction)
        {
            // If Hide throws, HandlingShouldFinish is never set.
            await _fullScreenActionsService.Hide();
            exceptionHandlingAction.HandlingShouldFinish = true;
        }
    }

}

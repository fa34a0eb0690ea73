/*
 * Handles the no-internet exception type raised by the authenticate step. Handle returns the
 * overlay service's Hide task directly, without async or await, and does not set
 * HandlingShouldFinish. Only the overlay service is read; the KPI service is stored by the
 * constructor.
 */
using FenvaRex.Mobile.Core.Actions.Login.Interfaces;
using FenvaRex.Mobile.Core.ExceptionHandlers.Attributes;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.PerformanceKPI.Interfaces;
using FenvaRex.Mobile.Shared.Infrastructure.Helpers.v2;
using MvvmCross.Plugin.Messenger;
using SOLRIRO.FenvaRex.Common.Exceptions;

namespace FenvaRex.Mobile.Core.ExceptionHandlers.Login
{
    [ExceptionHandlerFor(
        typeof(IAuthenticateAction))]
    public class LoginFailedNoInternetExceptionHandler : ExceptionHandler<CiNoInternetConnectionException>
    {
        private readonly IFullScreenActionsService _fullScreenActionsService;
        private readonly IPerformanceKPIService _performanceKPIService;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LoginFailedNoInternetExceptionHandler(IFullScreenActionsService fullScreenActionsService, IPerformanceKPIService performanceKPIService)
        {
            // Both arguments are stored without null checks; a null overlay service fails only
            // when Handle runs.
            _fullScreenActionsService = fullScreenActionsService;
            _performanceKPIService = performanceKPIService;
        }

        /// <summary>
        /// Takes down the full-screen log-in overlay and leaves the failure to the next login handler, which tells the user.
        /// </summary>
        public override Task Handle(IExceptionHandlingAction<CiNoInternetConnectionException> exceptionHandlingAction) =>
            _fullScreenActionsService.Hide();
    }

}

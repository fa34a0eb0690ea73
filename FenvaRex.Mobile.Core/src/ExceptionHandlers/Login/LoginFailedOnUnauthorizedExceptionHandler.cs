/*
 * Specialises the log-in API-error base handler for a refused log-in. The base Handle first reads
 * the server's error body into Response and then calls the OnHandle override here, which asks
 * whether that body marks an unauthorized log-in. If so, it awaits an error dialog and finishes
 * handling. Otherwise it falls back to the base OnHandle, which hides the overlay and leaves
 * HandlingShouldFinish unset.
 */
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Login.Interfaces;
using FenvaRex.Mobile.Core.ExceptionHandlers.Attributes;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.PerformanceKPI.Interfaces;
using FenvaRex.Mobile.Shared.Infrastructure.Helpers.v2;
using FenvaRex.Mobile.Shared.Infrastructure.v2.Constants;
using MvvmCross.Plugin.Messenger;
using Refit;

namespace FenvaRex.Mobile.Core.ExceptionHandlers.Login
{
    public class LoginFailedOnUnauthorizedExceptionHandler : LoginFailedApiExceptionHandlerBase
    {
        private readonly IDialogService _dialogService;

        public LoginFailedOnUnauthorizedExceptionHandler(
            IDialogService dialogService,
            ILocalizationProvider localizationProvider,
            IMvxMessenger messenger,
            IPerformanceKPIService performanceKPIService,
            IAnalyticsService analyticsService,
            IFullScreenActionsService fullScreenActionsService)
            : base(localizationProvider, messenger, performanceKPIService, analyticsService, fullScreenActionsService)
        {
            _dialogService = dialogService;
        }

        protected override async Task OnHandle(IExceptionHandlingAction<ApiException> exceptionHandlingAction)
        {
            // Response must already be filled by the base Handle. Calling OnHandle by any other
            // path would read a null or stale Response.
            if (await ShouldHandleException(exceptionHandlingAction.Exception))
            {
                await ShowErrorDialog(LocalizationProvider[LocalizationKey.Generic.ErrorTitle], LocalizationProvider[LocalizationKey.Login.LoginActionUnauthorizedMessage]);
                // The return skips base.OnHandle, so the full-screen overlay is not hidden on this
                // path.
                exceptionHandlingAction.HandlingShouldFinish = true;
                return;
            }

            await base.OnHandle(exceptionHandlingAction);
        }

        /// <summary>
        /// The decision comes from the stored Response, which was read from this exception's
        /// content before OnHandle ran.
        /// </summary>
        private async Task<bool> ShouldHandleException(ApiException exception) => await Response.IsLoginFailedUnauthorized();

        private async Task ShowErrorDialog(string title, string message)
        {
            await _dialogService.ShowErrorDialog(
               title,
               message);
        }
    }
}

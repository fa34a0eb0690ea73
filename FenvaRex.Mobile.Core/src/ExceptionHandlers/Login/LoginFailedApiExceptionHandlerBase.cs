using FenvaRex.Mobile.Core.Actions.Login.Interfaces;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.ExceptionHandlers.Attributes;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.PerformanceKPI.Interfaces;
using MvvmCross.Plugin.Messenger;
using Refit;
using System.Runtime.CompilerServices;
using SOLRIRO.FenvaRex.Core.DTO.Response;

namespace FenvaRex.Mobile.Core.ExceptionHandlers.Login
{
    /// <summary>
    /// Abstract base: the priority-zero registration for IAuthenticateAction reaches these handlers
    /// only through subclasses that hold a concrete handler.
    /// </summary>
    [ExceptionHandlerFor(
        0, // Set ZERO ONLY for specific handlers which inherit from existing ExceptionHandler of higher priority. Look at the implementation of the handler for clarity.
        typeof(IAuthenticateAction))]
    public abstract class LoginFailedApiExceptionHandlerBase : ExceptionHandler<ApiException>
    {
        /// <summary>
        /// Protected, so that subclasses can publish messages and read text.
        /// </summary>
        protected readonly IMvxMessenger Messenger;
        protected readonly ILocalizationProvider LocalizationProvider;

        private readonly IPerformanceKPIService _performanceKPIService;
        private readonly IAnalyticsService _analyticsService;
        private readonly IFullScreenActionsService _fullScreenActionsService;

        /// <summary>
        /// The parsed API error body, shared with subclasses; it is read from the instance, so its
        /// value must be set before handling starts.
        /// </summary>
        protected ApiErrorResponseDTO Response;

        /// <summary>
        /// NoInlining keeps the constructor as its own frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected LoginFailedApiExceptionHandlerBase(
            ILocalizationProvider localizationProvider,
            IMvxMessenger messenger,
            IPerformanceKPIService performanceKPIService,
            IAnalyticsService analyticsService,
            IFullScreenActionsService fullScreenActionsService)
        {
            Messenger = messenger;
            LocalizationProvider = localizationProvider;
            _performanceKPIService = performanceKPIService;
            _analyticsService = analyticsService;
            _fullScreenActionsService = fullScreenActionsService;
        }

        /// <summary>
        /// Reads the server's error body into Response, then handles the failure.
        /// </summary>
        public override async Task Handle(IExceptionHandlingAction<ApiException> exceptionHandlingAction)
        {
            Response = await exceptionHandlingAction.Exception.GetContentAsAsync<ApiErrorResponseDTO>();
            await OnHandle(exceptionHandlingAction);
        }

        /// <summary>
        /// Takes down the full-screen log-in overlay and leaves the failure to the next login handler.
        /// </summary>
        protected virtual Task OnHandle(IExceptionHandlingAction<ApiException> exceptionHandlingAction) =>
            _fullScreenActionsService.Hide();
    }
}

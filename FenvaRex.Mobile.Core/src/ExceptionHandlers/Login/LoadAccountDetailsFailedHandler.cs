/*
 * Recovers when a log-in has succeeded but the follow-up step fails. Handle removes the
 * full-screen overlay, then awaits the logout so the session is ended before any message goes out,
 * and finally chooses between two messenger messages by the device's current network access. The
 * constructor only stores the services it is given.
 */
using FenvaRex.Mobile.Core.Actions.Login.Interfaces;
using FenvaRex.Mobile.Core.ExceptionHandlers.Attributes;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Messenger.Messages.Commands;
using FenvaRex.Mobile.Core.Messenger.Messages.Connectivity;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.PerformanceKPI.Interfaces;
using MvvmCross.Plugin.Messenger;
using System;
using System.Runtime.CompilerServices;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Common.Enums;
using SOLRIRO.FenvaRex.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.ExceptionHandlers.Login
{
    [ExceptionHandlerFor(
        typeof(IOnSuccessfulLogInAction))]
    public class LoadAccountDetailsFailedHandler : ExceptionHandler<Exception>
    {
        /// <summary>
        /// The field is named for authentication, but its type is IFenvaRexService.
        /// </summary>
        private readonly IFenvaRexService _authenticationService;
        private readonly IMvxMessenger _messenger;
        private readonly ILogoutService _logoutService;
        private readonly IPerformanceKPIService _performanceKPIService;
        private readonly IAnalyticsService _analyticsService;
        private readonly ILocalizationProvider _localizationProvider;
        private readonly IConnectivityWatcher _connectivityWatcher;
        private readonly IFullScreenActionsService _fullScreenActionsService;

        /// <summary>
        /// NoInlining keeps the JIT from inlining this constructor, so it keeps its own frame in
        /// stack traces.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LoadAccountDetailsFailedHandler(IFenvaRexService authenticationService, ILocalizationProvider localizationProvider, IMvxMessenger messenger, ILogoutService logoutService, IPerformanceKPIService performanceKPIService, IAnalyticsService analyticsService, IConnectivityWatcher connectivityWatcher, IFullScreenActionsService fullScreenActionsService)
        {
            // Arguments are stored without null checks; a null service fails only when Handle
            // first calls it.
            _authenticationService = authenticationService;
            _localizationProvider = localizationProvider;
            _messenger = messenger;
            _logoutService = logoutService;
            _performanceKPIService = performanceKPIService;
            _analyticsService = analyticsService;
            _connectivityWatcher = connectivityWatcher;
            _fullScreenActionsService = fullScreenActionsService;
        }

        /// <summary>
        /// The account details could not be loaded after the log-in: the log-in overlay goes, the session is logged out,
        /// and the user is told why (no connection, or the error); the handling ends here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override async Task Handle(IExceptionHandlingAction<Exception> exceptionHandlingAction)
        {
            var exception = exceptionHandlingAction.Exception;
            // Hide is awaited before Logout, so the overlay is gone before the session ends. Both
            // calls are awaited, so an exception from either stops Handle before any message is
            // published and before HandlingShouldFinish is set.
            await _fullScreenActionsService.Hide();
            await _logoutService.Logout();
            // Any network access value other than Internet counts as offline here and gets the
            // no-connection message instead of the API error text.
            if (_connectivityWatcher.CurrentNetworkAccess != NetworkAccess.Internet)
            {
                _messenger.Publish(new NoInternetConnectionMessage(this, exception));
            }
            else
            {
                // The ApiErrorMessage text is looked up when the failure is handled. The failed
                // action's source and whether the page changed since it started are passed on to
                // whoever receives the message.
                _messenger.Publish(new ExceptionMessage(this, exception, _localizationProvider["ApiErrorMessage"],
                    exceptionHandlingAction.FailedActionSource, exceptionHandlingAction.WasPageChangedSinceActionStart));
            }

            // This is set after either branch has published, so it is reached only once the logout
            // has completed.
            exceptionHandlingAction.HandlingShouldFinish = true;
        }
    }
}

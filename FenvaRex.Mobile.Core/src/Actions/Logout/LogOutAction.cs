using System;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Logout.Interfaces;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.PerformanceKPI.Interfaces;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using NLog;

namespace FenvaRex.Mobile.Core.Actions.Logout
{
    /// <summary>
    /// Logs the user out in the given mode; the mode decides whether cached mappers are cleared.
    /// </summary>
    public class LogOutAction : GuardedAction<LogOutMode>, ILogOutAction
    {
        private readonly IApplicationStateWatcher _applicationStateWatcher;
        private readonly IDebugAnalyticsService _debugAnalyticsService;
        private readonly IFullScreenActionsService _fullScreenActionsService;
        private readonly IMapsRegistrationService _mapsRegistrationService;
        private readonly IMvxNavigationService _navigationService;
        private readonly IMvxMessenger _messenger;
        private readonly IOnLogOutAction _onLogOut;
        private readonly IPerformanceKPIService _performanceKpiService;
        private readonly IDialogService _dialogService;
        private readonly FenvaRex.Mobile.Core.Localization.Interfaces.ILocalizationProvider _localizationProvider;
        /// <summary>
        /// Set once by the static constructor, so every instance shares one logger named after this
        /// action.
        /// </summary>
        private static Logger AnotarLogger;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LogOutAction(IMvxMessenger messenger,
                            IOnLogOutAction onLogOut,
                            IMvxNavigationService navigationService,
                            IApplicationStateWatcher applicationStateWatcher,
                            IPerformanceKPIService performanceKpiService,
                            IDebugAnalyticsService debugAnalyticsService,
                            IFullScreenActionsService fullScreenActionsService,
                            IMapsRegistrationService mapsRegistrationService,
                            IDialogService dialogService,
                            FenvaRex.Mobile.Core.Localization.Interfaces.ILocalizationProvider localizationProvider)
        {
            _dialogService = dialogService;
            _localizationProvider = localizationProvider;
            // All eight services are mandatory; a missing one throws ArgumentNullException right
            // away instead of failing partway through logout.
            _messenger = messenger ?? throw new ArgumentNullException(nameof(messenger));
            _onLogOut = onLogOut ?? throw new ArgumentNullException(nameof(onLogOut));
            _navigationService = navigationService ?? throw new ArgumentNullException(nameof(navigationService));
            _applicationStateWatcher = applicationStateWatcher ?? throw new ArgumentNullException(nameof(applicationStateWatcher));
            _performanceKpiService = performanceKpiService ?? throw new ArgumentNullException(nameof(performanceKpiService));
            _debugAnalyticsService = debugAnalyticsService ?? throw new ArgumentNullException(nameof(debugAnalyticsService));
            _fullScreenActionsService = fullScreenActionsService ?? throw new ArgumentNullException(nameof(fullScreenActionsService));
            _mapsRegistrationService = mapsRegistrationService ?? throw new ArgumentNullException(nameof(mapsRegistrationService));
        }

        /// <summary>
        /// Clears the session, tells the screens, then returns to the first login screen (and, for a session the server
        /// ended, the log-in screen), which tells the user why the session ended (the log-out mode).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override async System.Threading.Tasks.Task Execute(LogOutMode parameter, System.Threading.CancellationToken cancellationToken = default)
        {
            // A session the server ended is refused to every request under way (and to the stream): it is ended once.
            if (parameter == LogOutMode.ServerSideLogout && System.Threading.Interlocked.Exchange(ref _endingRefusedSession, 1) == 1)
                return;
            try
            {
                await LogOut(parameter, cancellationToken);
            }
            finally
            {
                if (parameter == LogOutMode.ServerSideLogout)
                    _endingRefusedSession = 0;
            }
        }

        private static int _endingRefusedSession;

        private async System.Threading.Tasks.Task LogOut(LogOutMode parameter, System.Threading.CancellationToken cancellationToken)
        {
            ClearMappersIfNeeded(parameter);
            // A log-out with confirmation asks first; any answer but yes keeps the session.
            if (parameter == LogOutMode.WithConfirmation && (await _dialogService.ShowDialog(FenvaRex.Mobile.Core.Common.DialogBuilder.Builder.AddMessage(_localizationProvider["LogOutConfirmationMessage"])
                    .AddFirstButton(_localizationProvider["Yes"]).AddSecondButton(_localizationProvider["No"]).Create()))?.Option != FenvaRex.Mobile.Core.Common.DialogOption.First)
                return;

            await _onLogOut.ExecuteGuarded(cancellationToken);

            // The open screens and the shell hear that the user has logged out.
            _messenger.Publish(new FenvaRex.Mobile.Core.Messenger.Messages.Logout.UserLoggedOutMessage(this));

            // The signed-in screens close down to the root before the log-in screen opens.
            await _navigationService.ChangePresentation(new MvvmCross.Presenters.Hints.MvxPopToRootPresentationHint(), cancellationToken);
            await _navigationService.Navigate<FenvaRex.Mobile.Core.ViewModels.LogIn.InitialLoginViewModel, LogOutMode>(parameter, cancellationToken: cancellationToken);
            // A session the server ended is told by the log-in screen (its alert for that mode), over the first one.
            if (parameter == LogOutMode.ServerSideLogout)
                await _navigationService.Navigate<FenvaRex.Mobile.Core.ViewModels.LogIn.LoginViewModel, FenvaRex.Mobile.Core.ViewModels.LogIn.LoginViewModelParameter>(
                    new FenvaRex.Mobile.Core.ViewModels.LogIn.LoginViewModelParameter(parameter), cancellationToken: cancellationToken);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnActionSourceAttached(ActionSource actionSource)
        {
            base.OnActionSourceAttached(actionSource);
        }

        /// <summary>
        /// Mapper caches are cleared only when the mode is not WithConfirmation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ClearMappersIfNeeded(LogOutMode parameter)
        {
            // A WithConfirmation logout may still be cancelled by the user, so the watchlist and
            // market mappers stay intact here; every other mode clears them.
            if (parameter != LogOutMode.WithConfirmation)
            {
                // The watchlist and market maps are cleared together with all the others, so none
                // keeps data from the signed-out session.
                _mapsRegistrationService.ClearAllMaps();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static LogOutAction()
        {
            AnotarLogger = NLog.LogManager.GetLogger("LogOutAction");
        }
    }
}

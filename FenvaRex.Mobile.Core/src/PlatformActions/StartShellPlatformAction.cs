/*
 * Starts the main shell once a user is logged in. The constructor only stores the ten injected
 * services. Run then follows a fixed order: a synchronous subscribe on the NIGO service, then the
 * guarded account-restrictions action, then the pending-notification page step. Each awaited step
 * finishes before the next one begins. No state passes between the steps apart from the stored
 * services.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Actions.PushNotifications.Handlers.BackgroundHandlers.Interfaces;
using FenvaRex.Mobile.Core.Actions.Account;
using FenvaRex.Mobile.Core.Actions.Settings.Interfaces;
using FenvaRex.Mobile.Core.Actions.Settings.Parameters;
using FenvaRex.Mobile.Core.Services.Device.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.PerformanceKPI.Interfaces;
using FenvaRex.Mobile.Core.Utilities;
using FenvaRex.Domain.Repositories.Interfaces;
using MvvmCross.Navigation;
using IFullScreenActionsService = FenvaRex.Mobile.Core.Services.Interfaces.IFullScreenActionsService;

namespace FenvaRex.Mobile.Core.PlatformActions
{
    /// <summary>
    /// Receives every collaborator needed to start the shell: navigation, a pending background
    /// notification, the user record, full-screen actions, regulatory messages and account
    /// restrictions.
    /// </summary>
    public partial class StartShellPlatformAction : IStartShellPlatformAction
    {
        /// <summary>
        /// All fields are readonly and set once in the constructor, so an instance keeps the same
        /// collaborators for its whole lifetime.
        /// </summary>
        private readonly IMvxNavigationService _navigationService;
        private readonly INotificationFromBackgroundAction _notificationFromBackgroundAction;
        private readonly IUserRepository _userRepository;
        private readonly IFullScreenActionsService _fullScreenActionsService;
        private readonly IExceptionGuard _exceptionGuard;
        private readonly IDeviceInfoService _deviceInfoService;
        private readonly IPerformanceKPIService _performanceKpiService;
        private readonly INIGOService _nigoService;
        private readonly IHandleRegulatoryMessagesAction _handleRegulatoryMessagesAction;
        private readonly IHandleAccountRestrictionsAction _handleAccountRestrictionsAction;

        /// <summary>
        /// No null checks are made here, so a null service fails only when a member that uses it
        /// runs; for example, a null nigoService throws NullReferenceException at the Subscribe
        /// call in Run.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StartShellPlatformAction(
            IMvxNavigationService navigationService,
            INotificationFromBackgroundAction notificationFromBackgroundAction,
            IUserRepository userRepository,
            IFullScreenActionsService fullScreenActionsService,
            IExceptionGuard exceptionGuard,
            IDeviceInfoService deviceInfoService,
            IPerformanceKPIService performanceKpiService,
            INIGOService nigoService,
            IHandleRegulatoryMessagesAction handleRegulatoryMessagesAction,
            IHandleAccountRestrictionsAction handleAccountRestrictionsAction)
        {
            _navigationService = navigationService;
            _notificationFromBackgroundAction = notificationFromBackgroundAction;
            _userRepository = userRepository;
            _fullScreenActionsService = fullScreenActionsService;
            _exceptionGuard = exceptionGuard;
            _deviceInfoService = deviceInfoService;
            _performanceKpiService = performanceKpiService;
            _nigoService = nigoService;
            _handleRegulatoryMessagesAction = handleRegulatoryMessagesAction;
            _handleAccountRestrictionsAction = handleAccountRestrictionsAction;
        }

        /// <summary>
        /// Starts the shell for the logged-in user: NIGO contract changes are followed, then the
        /// account's restrictions are handled (the log-in's regulatory messages have their own
        /// screen before the shell), then the page a kept push notification names is opened.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task Run()
        {
            // Subscribe is called before the first await, so this subscription is in place before
            // any asynchronous work in Run begins.
            _nigoService.Subscribe();
            // Because this call is awaited, the page step waits for the restrictions action; if
            // the returned task faults, the exception leaves Run and the page step is skipped.
            await _handleAccountRestrictionsAction.ExecuteGuarded();
            // Run's own task completes only after this awaited step has finished.
            await OpenPendingNotificationPage();
        }
    }
}

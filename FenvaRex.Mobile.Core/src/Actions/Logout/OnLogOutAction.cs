/*
 * Runs the log-out service's Logout as a guarded action with no parameter or result. Execute
 * returns the service's task directly, so a caller awaiting this action waits until the service
 * has finished.
 */
using System;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Logout.Interfaces;
using FenvaRex.Mobile.Core.ExceptionHandlers.Attributes;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Logout
{
    /// <summary>
    /// The attribute applies to the whole action class.
    /// </summary>
    [IgnoreAnyException]
    public class OnLogOutAction : GuardedAction, IOnLogOutAction
    {
        private readonly IAnalyticsService _analyticsService;
        private readonly ILogoutService _logoutService;
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public OnLogOutAction(ILogoutService logoutService,
                              IAnalyticsService analyticsService)
        {
            // Both dependencies are required. A null one fails construction with
            // ArgumentNullException.
            _logoutService = logoutService ?? throw new ArgumentNullException(nameof(logoutService));
            _analyticsService = analyticsService ?? throw new ArgumentNullException(nameof(analyticsService));
        }

        /// <summary>
        /// The log-out service clears the session's pools, caches and streams.
        /// </summary>
        protected override System.Threading.Tasks.Task Execute(System.Threading.CancellationToken cancellationToken = default) =>
            _logoutService.Logout();
    }
}

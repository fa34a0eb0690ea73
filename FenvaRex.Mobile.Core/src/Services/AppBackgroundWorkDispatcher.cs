/*
 * Declares a dispatcher that the IoC container registers by hand. It has readonly references to
 * streaming clients, the user repository, the KPI service, the connectivity watcher, debug
 * analytics and an array of pools, plus private handlers that take an ApplicationState. The
 * constructor receives an application state watcher alongside those services but keeps no field
 * for it.
 */
using FenvaRex.Mobile.Core.Services.PerformanceKPI.Interfaces;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using SOLRIRO.FenvaRex.Common;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.Services
{
    [ManualIoCRegistration]
    public class AppBackgroundWorkDispatcher : IAppBackgroundWorkDispatcher
    {
        private readonly IStreamingClientsHolder _streamingClientsHolder;
        private readonly IUserRepository _userRepository;
        private readonly IPerformanceKPIService _performanceKPIService;
        private readonly IConnectivityWatcher _connectivityWatcher;
        private readonly IDebugAnalyticsService _debugAnalyticsService;
        /// <summary>
        /// Readonly, so it can only be assigned in a constructor.
        /// </summary>
        private readonly IPool[] _pools;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AppBackgroundWorkDispatcher(IStreamingClientsHolder streamingClientsHolder,
                                           IUserRepository userRepository,
                                           IApplicationStateWatcher applicationStateWatcher,
                                           IPerformanceKPIService performanceKPIService,
                                           IConnectivityWatcher connectivityWatcher,
                                           IDebugAnalyticsService debugAnalyticsService,
                                           IPool[] pools)
        {
        }

        /// <summary>
        /// Takes the new ApplicationState as the event argument, which matches an
        /// EventHandler&lt;ApplicationState&gt; signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplicationStateWatcherOnApplicationStateChanged(object sender, ApplicationState state)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TrackDebugEvents(ApplicationState state)
        {
        }

        /// <summary>
        /// As an async void method, a caller cannot await it, and an exception escaping it is not
        /// returned to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private async void HandlePoolRefreshes(ApplicationState applicationState)
        {
        }

        /// <summary>
        /// Takes both the application state and the user, unlike the other handlers, which take
        /// only the state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleDraleliaConnection(ApplicationState state,
                                                   IUser user)
        {
        }
    }
}

/*
 * An NLog target that forwards each log event to the debug analytics service as a named event.
 * Write renders the shared layout, then adds the current user name, the selected trading account
 * id and the network access state, all read fresh for each event. The event name joins level and
 * logger, so events from one logger at one level share a name.
 */
using SOLRIRO.Shared.Abstractions.Services;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.BackdoorsLog;
using FenvaRex.Mobile.Core.Config.NLog.Abstractions;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Utilities;
using Newtonsoft.Json;
using NLog;
using NLog.Targets;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Services.Dralelia.Interfaces;

namespace FenvaRex.Mobile.Core.Config.NLog
{
    /// <summary>
    /// NLog finds this target under the name "AppCenterLogTarget", which configuration must use.
    /// </summary>
    [Target(nameof(AppCenterLogTarget))]
    public class AppCenterLogTarget : TargetWithLayoutBase
    {
        private readonly IFileLogsService _fileLogsService;
        private readonly IStreamingClient _streamingClient;
        private readonly IUserRepository _userRepository;
        private readonly IConnectivityWatcher _connectivityWatcher;
        private readonly IDebugAnalyticsService _debugAnalyticsService;
        private readonly ITradingAccountsService _tradingAccountsService;

        /// <summary>
        /// There is no parameterless constructor, so NLog cannot build this target from
        /// configuration alone; it must be created with its services and registered in code.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AppCenterLogTarget(
            IFileLogsService fileLogsService,
            IStreamingClient streamingClient,
            IUserRepository userRepository,
            IConnectivityWatcher connectivityWatcher,
            IDebugAnalyticsService debugAnalyticsService,
            ITradingAccountsService tradingAccountsService)
        {
            _fileLogsService = fileLogsService;
            _streamingClient = streamingClient;
            _userRepository = userRepository;
            _connectivityWatcher = connectivityWatcher;
            _debugAnalyticsService = debugAnalyticsService;
            _tradingAccountsService = tradingAccountsService;
        }

        /// <summary>
        /// Runs for each event that passes the target's rules; with no user the Username is empty,
        /// and a found but null user gives a null value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Write(LogEventInfo logEvent)
        {
            // The event goes to App Center (through the debug analytics service) named by its
            // level and logger, with the rendered line and who/where it happened.
            var properties = new System.Collections.Generic.Dictionary<string, string>
            {
                { "Message", RenderLogEvent(Layout, logEvent) },
                { "Username", _userRepository.TryGetUser(out var user) ? user?.Username : string.Empty },
                { "TradingAccountId", _tradingAccountsService.SelectedTradingAccountId.ToString() },
                { "NetworkAccess", _connectivityWatcher.CurrentNetworkAccess.ToString() },
            };

            // Example: level Error from logger Trading.Orders gives the event name "Error
            // Trading.Orders".
            _debugAnalyticsService.TrackEvent($"{logEvent.Level} {logEvent.LoggerName}", properties);
        }
    }
}

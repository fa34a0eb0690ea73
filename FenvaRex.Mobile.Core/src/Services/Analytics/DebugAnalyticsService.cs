/*
 * Records debug analytics events. Each event becomes a text line that is kept in an in-memory list
 * and written to an NLog logger, and then it is sent with the assembly version through
 * TrackingAnalyticService. The typed Track methods build string property dictionaries and funnel
 * them into TrackEvent. Failures in the logging step or the forwarding step are reported as
 * separate App Center events instead of propagating. The list is guarded by a lock on itself and
 * can be read back as text or marked with a session-end line. Dependencies arrive through Inject
 * calls rather than the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using FenvaRex.Mobile.Core.Services.Device.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using Microsoft.AppCenter.Analytics;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Common.Enums;
using NLog;
using DebugLogger;
using Xamarin.Essentials;
using NetworkAccess = SOLRIRO.FenvaRex.Common.Enums.NetworkAccess;

namespace FenvaRex.Mobile.Core.Services.Analytics
{
    [ManualIoCRegistration]
    public class DebugAnalyticsService : IDebugAnalyticsService, 
        IInjector<IUserRepository>, 
        IInjector<IDeviceInfoService>, 
        IInjector<IConnectivityWatcher>
    {
        private readonly List<string> _log = new List<string>();
        private IUserRepository _userRepository;
        private IDeviceInfoService _deviceInfoService;
        private IConnectivityWatcher _connectivityWatcher;

        /// <summary>
        /// The field is static, so every instance shares one logger, named after this class.
        /// </summary>
        private static Logger AnotarLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The event name is passed through unchanged, and the two booleans become "True" or
        /// "False".
        /// </summary>
        public void TrackChartEvent(bool isFullChart, bool wasEventReceived, string eventName)
        {
            var properties = new Dictionary<string, string>
            {
                { DebugLogger.Constants.FullScreenChartDebugConstants.IsFullChart, isFullChart.ToString() },
                { DebugLogger.Constants.FullScreenChartDebugConstants.WasEventReceived, wasEventReceived.ToString() }
            };

            TrackEvent(eventName, properties);
        }

        public void TrackInternetStatusEvent(bool isInternetRestricted, NetworkAccess currentNetworkAccess, IEnumerable<ConnectionProfile> connectionProfiles)
        {
            // The value stays empty when there are no profiles, so the profiles property is still
            // sent, with an empty value.
            var connProfiles = string.Empty;
            if( connectionProfiles.Any())
            {              
                var stringBuilder = new StringBuilder();
                foreach (var item in connectionProfiles)
                {
                    // Each profile is written as its own text, followed by four spaces as a
                    // separator.
                    stringBuilder.Append(
                        $"{item.ToString()}    ");
                }

                // For the profiles WiFi and Cellular the value is "ConnectionProfiles: WiFi
                // Cellular    ", trailing separator included.
                connProfiles = $"ConnectionProfiles: {stringBuilder}";
            }
            var properties = new Dictionary<string, string>
            {
                { DebugLogger.Constants.InternetRestrictionDebugConstants.IsInternetRestrictedKey, isInternetRestricted.ToString() },
                { DebugLogger.Constants.InternetRestrictionDebugConstants.CurrentNetworkAccess, currentNetworkAccess.ToString() },
                { DebugLogger.Constants.InternetRestrictionDebugConstants.ConnectionProfiles, connProfiles }
            };

            TrackEvent(DebugLogger.Constants.InternetRestrictionDebugEvents.InternetAccessMonitorChange, properties);
        }

        public void TrackNavigationEvent(string viewModelName)
        {
            // The view-model name sits between two constant parts, separated by spaces, and no
            // properties are sent.
            TrackEvent($"{DebugLogger.Constants.NavigationMonitorDebugEvents.NavigationMonitorEventFirstPart} {viewModelName} {DebugLogger.Constants.NavigationMonitorDebugEvents.NavigationMonitorEventSecondPart}");
        }

        public void TrackLogoutEvent(string reason)
        {
            var properties = new Dictionary<string, string>
            {
                { DebugLogger.Constants.LogoutMonitorDebugConstants.Reason, reason },
                { DebugLogger.Constants.LogoutMonitorDebugConstants.Memory, LoggingHelpers.GetMemoryInfo() }
            };

            TrackEvent(DebugLogger.Constants.LogoutMonitorDebugEvents.Logout, properties);
        }

        public void TrackSuccessfulLoginEvent(string username)
        {

            TrackEvent($"{DebugLogger.Constants.SuccessLoginDebugEvents.Login}", new Dictionary<string, string>
            {
                { DebugLogger.Constants.SuccessLoginDebugConstants.Username, username }
            });
        }

        public void TrackSuccessfulAccountSwitchEvent(string username, string tradingAccountId)
        {
            // Exceptions that escape TrackEvent, such as those from the App Center calls in its
            // catch blocks, are written to the console here instead of propagating.
            try
            {
                TrackEvent($"Successful Account Switch", new Dictionary<string, string>
                {
                    { DebugLogger.Constants.SuccessLoginDebugConstants.Username, username },
                    { "TradingAccountId" , tradingAccountId }
                });
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }

        /// <summary>
        /// The method runs two independent steps, each with its own catch, so a failure in local
        /// logging still lets the event be forwarded, and the other way round.
        /// </summary>
        public void TrackEvent(string eventName, Dictionary<string, string> properties = null)
        {
            try
            {
                var stringBuilder = new StringBuilder();
                if (properties != null)
                {
                    // Pairs are appended with no separator between them: the properties {A:1, B:2}
                    // give "A:1B:2".
                    var propertiesConvertedToString = properties.Select(x => $"{x.Key}:{x.Value}");
                    foreach (var item in propertiesConvertedToString)
                    {
                        stringBuilder.Append(item);
                    }
                }
                
                // The line is the event constant, a space, the name, a space and the joined pairs.
                // With no properties the line ends in a space.
                var line = $"{DebugLogger.Constants.DebugAnalyticConstants.Event} {eventName} {stringBuilder}";
                // The lock is held so additions cannot interleave with the join in GetEventsLog or
                // the append in EndSessionAsync, which lock the same list.
                lock (_log)
                {
                    _log.Add(line);
                }
                AnotarLogger.Info(line);
            }
            catch (Exception e)
            {
                // The keys include the event name so the failed event can be identified. The
                // exception is not rethrown.
                Microsoft.AppCenter.Analytics.Analytics.TrackEvent("Exception on Anotar Logging", new Dictionary<string, string>
                {
                    {
                        $"{DebugLogger.Constants.AppCenterEventConstants.AnotarExceptionMessage} Event Name: {eventName}", e.Message
                    },
                    {
                        $"{DebugLogger.Constants.AppCenterEventConstants.AnotarExceptionStackTrace} Event Name: {eventName}", e.StackTrace
                    },
                });                
            }

            try
            {
                // A null argument is replaced by a new dictionary so the version can still be
                // attached.
                if (properties == null)
                {
                    properties = new Dictionary<string, string>();
                }
                // This adds to the caller's dictionary. A dictionary that already holds the
                // app-version key makes Add throw, which ends in the catch below. The version is
                // this assembly's (the device info service has no app version).
                properties.Add(DebugLogger.Constants.AppCenterEventConstants.AppVersion, GetAppVersion());
                TrackingAnalyticService.LogTrackEvent(eventName, properties);            
            }
            catch (Exception e)
            {
                Microsoft.AppCenter.Analytics.Analytics.TrackEvent("Exception on AppCenter Event", new Dictionary<string, string>
                {
                    {
                        $"{DebugLogger.Constants.AppCenterEventConstants.AppCenterExceptionMessage} Event Name: {eventName}", e.Message
                    },
                    {
                        $"{DebugLogger.Constants.AppCenterEventConstants.AppCenterExceptionStackTrace} Event Name: {eventName}", e.StackTrace
                    },
                });
            }
        }

        public void Inject(IUserRepository service)
        {
            // Each Inject rejects null with ArgumentNullException, so a later call can replace a
            // dependency but cannot clear it.
            _userRepository = service ?? throw new ArgumentNullException(nameof(service));
        }

        public void Inject(IDeviceInfoService service)
        {
            _deviceInfoService = service ?? throw new ArgumentNullException(nameof(service));
        }

        public void Inject(IConnectivityWatcher service)
        {
            _connectivityWatcher = service ?? throw new ArgumentNullException(nameof(service));
        }
    
        private static string GetAppVersion() =>
            typeof(DebugAnalyticsService).Assembly.GetName().Version?.ToString() ?? string.Empty;

        /// <summary>
        /// The recorded event lines, one per line, oldest first.
        /// </summary>
        public string GetEventsLog()
        {
            lock (_log)
            {
                // The join runs under the lock so a concurrent TrackEvent cannot change the list
                // while it is enumerated. An empty log gives an empty string.
                return string.Join(Environment.NewLine, _log);
            }
        }

        public bool IsSuppressingOfflineReports { get; set; }

        /// <summary>
        /// Ends the session of the events log.
        /// </summary>
        public System.Threading.Tasks.Task EndSessionAsync()
        {
            // Only a marker line is appended, and only to the in-memory list, not to NLog or App
            // Center. Earlier lines stay, so GetEventsLog shows them before the marker.
            lock (_log)
            {
                _log.Add("Session ended");
            }

            // An already-completed task is returned because no asynchronous work is done.
            return System.Threading.Tasks.Task.CompletedTask;
        }
}
}

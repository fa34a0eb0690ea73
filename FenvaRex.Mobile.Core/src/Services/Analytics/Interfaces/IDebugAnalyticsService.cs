/*
 * Records analytics events, either from a name with an optional string dictionary or through
 * dedicated methods for navigation, login, account switch, logout, chart and internet-status
 * events. GetEventsLog returns a single string. IsSuppressingOfflineReports can be switched on and
 * off, and EndSessionAsync ends the session asynchronously. Every member that carries a UiMethod
 * mark uses NotApplicable.
 */
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Attributes;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Libs.Miscellaneous.Attributes;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using SOLRIRO.FenvaRex.Common.Enums;

namespace FenvaRex.Mobile.Core.Services.Analytics.Interfaces
{
    [ModularMonolithMigrationWorkaroundAttribute("Will be moved to dedicated analytics module. Required by ViewModelBase")]
    public interface IDebugAnalyticsService
    {
        /// <summary>
        /// properties defaults to null, so callers may omit it, and implementations must cope with
        /// a missing dictionary.
        /// </summary>
        [UiMethod(UiThreadUsage.NotApplicable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        void TrackEvent(string eventName, Dictionary<string, string> properties = null);

        [UiMethod(UiThreadUsage.NotApplicable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        void TrackNavigationEvent(string viewModelName);

        [UiMethod(UiThreadUsage.NotApplicable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        void TrackSuccessfulLoginEvent(string username);

        [UiMethod(UiThreadUsage.NotApplicable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        void TrackSuccessfulAccountSwitchEvent(string username, string tradingAccountId);

        [UiMethod(UiThreadUsage.NotApplicable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        void TrackLogoutEvent(string reason);

        /// <summary>
        /// A chart event is described by three values: whether the chart is full, whether the event
        /// was received, and the event name.
        /// </summary>
        [UiMethod(UiThreadUsage.NotApplicable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        void TrackChartEvent(bool isFullChart, bool wasEventReceived, string eventName);

        /// <summary>
        /// connectionProfiles is any IEnumerable, so an empty sequence is a valid argument.
        /// </summary>
        [UiMethod(UiThreadUsage.NotApplicable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        void TrackInternetStatusEvent(
            bool isInternetRestricted,
            NetworkAccess currentNetworkAccess,
            IEnumerable<Xamarin.Essentials.ConnectionProfile> connectionProfiles);

        [UiMethod(UiThreadUsage.NotApplicable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        string GetEventsLog();
    
        /// <summary>
        /// While set, reports are not kept to be sent later (UI-test runs mute analytics).
        /// </summary>
        bool IsSuppressingOfflineReports { get; set; }

        /// <summary>
        /// Ends the analytics session.
        /// </summary>
        Task EndSessionAsync();
    }
}

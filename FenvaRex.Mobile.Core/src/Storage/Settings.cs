/*
 * Keeps user and app preferences as static properties, each of which reads and writes one key in
 * an IStorage, where the key is the property's own name taken with nameof. The storage reference
 * is static and is set by the constructor or SetImplementation and cleared by ClearImplementation,
 * so one of the first two must run before any property is touched. Getters fall back to the
 * storage's default when a key is absent, except where an explicit default is passed: true for the
 * welcome screen and first log-in, and a new empty dictionary for each collection.
 * AdvancedPositionsUser alone caches its value in a static field, and Reset drops that cache.
 */
using FenvaRex.Mobile.Core.Enums.PushNotifications;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Mobile.Libs.Miscellaneous.Attributes;
using FenvaRex.Mobile.Core.Models;
using FenvaRex.Domain.Enums.Chart;
using FenvaRex.Mobile.Core.Models.PushNotifications;
using Xamarin.Essentials;
using SOLRIRO.Shared.Abstractions.Storage;

namespace FenvaRex.Mobile.Core.Storage
{
    /// <summary>
    /// Static holder for user settings; every property is static, so all
    /// callers share one process-wide state.
    /// </summary>
    public class Settings
    {
        /// <summary>
        /// Shared by every Settings access, so the storage set last wins for the whole process.
        /// </summary>
        [ModularMonolithMigrationWorkaround("Settings should be refactored to non static approach.")]
        private static IStorage _storage;
        /// <summary>
        /// Nullable so that "not yet known" stays distinct from false.
        /// </summary>
        private static bool? _advancedPositionsUser;

        /// <summary>
        /// The storage argument is received per instance, while the field it relates to is static.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Settings(IStorage storage)
        {
            // The instance keeps nothing of its own; its only effect is this static assignment, so
            // every static property reads from the storage passed to the most recently built
            // instance.
            _storage = storage;
        }

        /// <summary>
        /// Keys come from nameof, so renaming this or any other property changes the key it uses,
        /// and values saved under the old name are no longer read. NoInlining on each accessor
        /// keeps the JIT from inlining it, so every access stays a real call.
        /// </summary>
        public static MarketOrderQuantityType MarketOrderQuantityType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _storage.GetValueOrDefault<MarketOrderQuantityType>(nameof(MarketOrderQuantityType));
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _storage.AddOrUpdateValue(nameof(MarketOrderQuantityType), value);
        }

        /// <summary>
        /// Like most properties here, it has no cache: each get goes to storage and each set writes
        /// straight through, so a value written by any caller is seen by the next read.
        /// </summary>
        public static bool ShouldCleanSecureStorage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _storage.GetValueOrDefault<bool>(nameof(ShouldCleanSecureStorage));
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _storage.AddOrUpdateValue(nameof(ShouldCleanSecureStorage), value);
        }

        /// <summary>
        /// Set for UI-test runs that mute analytics.
        /// </summary>
        public static bool IsUiTestsMutedAnalyticsMode
        {
            // Stored like any other flag, so once set it stays in effect across launches until it
            // is set to false again or the storage is cleared.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _storage.GetValueOrDefault<bool>(nameof(IsUiTestsMutedAnalyticsMode));
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _storage.AddOrUpdateValue(nameof(IsUiTestsMutedAnalyticsMode), value);
        }

        /// <summary>
        /// The explicit default true means a fresh install with no stored key shows the welcome
        /// screen; once false is written, that value wins on every later read.
        /// </summary>
        public static bool ShouldShowWelcomeScreen
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _storage.GetValueOrDefault<bool>(nameof(ShouldShowWelcomeScreen), true);
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _storage.AddOrUpdateValue(nameof(ShouldShowWelcomeScreen), value);
        }

        /// <summary>
        /// The enum value is stored under its own key; with no stored key, the getter returns the
        /// storage's default for the enum.
        /// </summary>
        public static InactivityTimeout InactivityTimeout
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _storage.GetValueOrDefault<InactivityTimeout>(nameof(InactivityTimeout));
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _storage.AddOrUpdateValue(nameof(InactivityTimeout), value);
        }

        /// <summary>
        /// Also defaults to true, so only an explicit write of false marks the first log-in as
        /// done.
        /// </summary>
        public static bool IsFirstTimeLogIn
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _storage.GetValueOrDefault<bool>(nameof(IsFirstTimeLogIn), true);
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _storage.AddOrUpdateValue(nameof(IsFirstTimeLogIn), value);
        }

        public static bool IsBiometricAuthenticationEnabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _storage.GetValueOrDefault<bool>(nameof(IsBiometricAuthenticationEnabled));
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _storage.AddOrUpdateValue(nameof(IsBiometricAuthenticationEnabled), value);
        }

        /// <summary>
        /// Kept separate from IsBiometricAuthenticationEnabled, so the two flags can be set
        /// independently.
        /// </summary>
        public static bool ShouldAskToEnableBiometricAuthentication
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _storage.GetValueOrDefault<bool>(nameof(ShouldAskToEnableBiometricAuthentication));
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _storage.AddOrUpdateValue(nameof(ShouldAskToEnableBiometricAuthentication), value);
        }

        /// <summary>
        /// No default is passed, so when the key is missing the value is the storage's default for
        /// int, and nothing here checks the range.
        /// </summary>
        public static int UpdatesInterval
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _storage.GetValueOrDefault<int>(nameof(UpdatesInterval));
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _storage.AddOrUpdateValue(nameof(UpdatesInterval), value);
        }

        public static bool HasPositionOpeningBeenTrackedInTheCurrentSession
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _storage.GetValueOrDefault<bool>(nameof(HasPositionOpeningBeenTrackedInTheCurrentSession));
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _storage.AddOrUpdateValue(nameof(HasPositionOpeningBeenTrackedInTheCurrentSession), value);
        }

        /// <summary>
        /// Unlike AdvancedPositionsUser, this flag is not cached: each read goes to storage.
        /// </summary>
        public static bool AdvancedTradeTicketUser
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _storage.GetValueOrDefault<bool>(nameof(AdvancedTradeTicketUser));
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _storage.AddOrUpdateValue(nameof(AdvancedTradeTicketUser), value);
        }

        public static bool EmailNotificationsEnabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _storage.GetValueOrDefault<bool>(nameof(EmailNotificationsEnabled));
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _storage.AddOrUpdateValue(nameof(EmailNotificationsEnabled), value);
        }

        /// <summary>
        /// This and the order-notification flag below are separate keys, and neither setter changes
        /// the other.
        /// </summary>
        public static bool PushNotificationsEnabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _storage.GetValueOrDefault<bool>(nameof(PushNotificationsEnabled));
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _storage.AddOrUpdateValue(nameof(PushNotificationsEnabled), value);
        }

        public static bool PushOrderNotificationsEnabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _storage.GetValueOrDefault<bool>(nameof(PushOrderNotificationsEnabled));
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _storage.AddOrUpdateValue(nameof(PushOrderNotificationsEnabled), value);
        }

        /// <summary>
        /// The nullable field above can hold this value, so null means not yet known rather than
        /// false.
        /// </summary>
        public static bool AdvancedPositionsUser
        {
            // The ??= reads storage only while the field is null. For example, if storage holds
            // true, the first get caches true; after SetImplementation swaps in a storage holding
            // false, gets still return true until Reset sets the field back to null.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _advancedPositionsUser ??= _storage.GetValueOrDefault<bool>(nameof(AdvancedPositionsUser));
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The cache is updated together with the storage write, so a get after this set
                // returns the new value without another storage read.
                _advancedPositionsUser = value;
                _storage.AddOrUpdateValue(nameof(AdvancedPositionsUser), value);
            }
        }

        /// <summary>
        /// The old token sits in its own property so the previous and current token can both be
        /// held at once.
        /// </summary>
        public static string PushNotificationsToken
        {
            // The current and previous tokens live under separate keys, and neither setter touches
            // the other, so moving a token into OldPushNotificationsToken takes its own explicit
            // write.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _storage.GetValueOrDefault<string>(nameof(PushNotificationsToken));
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _storage.AddOrUpdateValue(nameof(PushNotificationsToken), value);
        }

        public static string OldPushNotificationsToken
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _storage.GetValueOrDefault<string>(nameof(OldPushNotificationsToken));
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _storage.AddOrUpdateValue(nameof(OldPushNotificationsToken), value);
        }

        public static bool NetViews
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _storage.GetValueOrDefault<bool>(nameof(NetViews));
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _storage.AddOrUpdateValue(nameof(NetViews), value);
        }

        public static bool RemembersCredentials
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _storage.GetValueOrDefault<bool>(nameof(RemembersCredentials));
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _storage.AddOrUpdateValue(nameof(RemembersCredentials), value);
        }

        /// <summary>
        /// The whole payload object is written and read under one key, in whatever form the storage
        /// keeps values of this type.
        /// </summary>
        public static PushPayload Notification
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _storage.GetValueOrDefault<PushPayload>(nameof(Notification));
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _storage.AddOrUpdateValue(nameof(Notification), value);
        }

        /// <summary>
        /// The link the app was last opened with (empty when opened without one), handed to the log-in at start.
        /// </summary>
        public static string PendingDeeplink
        {
            // No explicit default is passed, so an absent key yields the storage's default for
            // string.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _storage.GetValueOrDefault<string>(nameof(PendingDeeplink));
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _storage.AddOrUpdateValue(nameof(PendingDeeplink), value);
        }

        /// <summary>
        /// An enum stored under its own key, with no link to the Notification payload kept above.
        /// </summary>
        public static FenvaRexNotificationAction SelectedNotificationAction
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _storage.GetValueOrDefault<FenvaRexNotificationAction>(nameof(SelectedNotificationAction));
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _storage.AddOrUpdateValue(nameof(SelectedNotificationAction), value);
        }

        /// <summary>
        /// Keyed by string, with a list of int ids per key; an empty list and a missing key are
        /// separate states.
        /// </summary>
        public static Dictionary<string, List<int>> LastSearchedMarkets
        {
            // When the key is absent, each get builds a fresh empty dictionary. To keep changes,
            // assign the dictionary back through the setter, which writes the whole dictionary
            // under the one key.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _storage.GetValueOrDefault<Dictionary<string, List<int>>>(nameof(LastSearchedMarkets), new Dictionary<string, List<int>>());
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _storage.AddOrUpdateValue(nameof(LastSearchedMarkets), value);
        }

        /// <summary>
        /// This flag is stored apart from FilterOutDebugLogs below, so reading one never changes
        /// the other.
        /// </summary>
        public static bool FilterOutDebugLogsHaveBeenChangedByUser
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _storage.GetValueOrDefault<bool>(nameof(FilterOutDebugLogsHaveBeenChangedByUser));
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _storage.AddOrUpdateValue(nameof(FilterOutDebugLogsHaveBeenChangedByUser), value);
        }

        /// <summary>
        /// This and the other log-filter flags that follow are stored each under its own key, with
        /// no default passed.
        /// </summary>
        public static bool FilterOutDebugLogs
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _storage.GetValueOrDefault<bool>(nameof(FilterOutDebugLogs));
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _storage.AddOrUpdateValue(nameof(FilterOutDebugLogs), value);
        }

        public static bool FilterOutDralelia
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _storage.GetValueOrDefault<bool>(nameof(FilterOutDralelia));
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _storage.AddOrUpdateValue(nameof(FilterOutDralelia), value);
        }

        public static bool FilterLogsDoNotFilterOutExceptions
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _storage.GetValueOrDefault<bool>(nameof(FilterLogsDoNotFilterOutExceptions));
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _storage.AddOrUpdateValue(nameof(FilterLogsDoNotFilterOutExceptions), value);
        }

        /// <summary>
        /// Another log-filter switch of the same form, with its own key and no explicit default.
        /// </summary>
        public static bool FilterOutDiagnosticsClientHandler
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _storage.GetValueOrDefault<bool>(nameof(FilterOutDiagnosticsClientHandler));
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _storage.AddOrUpdateValue(nameof(FilterOutDiagnosticsClientHandler), value);
        }

        /// <summary>
        /// A set per key, so the same news id on the same date is held only once; the same id with
        /// another date is a separate entry.
        /// </summary>
        public static Dictionary<string, HashSet<(int newsId, DateTime date)>> ReadNews
        {
            // The tuple element names are not part of equality: the set compares both values, so
            // (5, one date) and (5, another date) are two entries. As with LastSearchedMarkets,
            // changes must be assigned back through the setter to be saved.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _storage.GetValueOrDefault<Dictionary<string, HashSet<(int newsId, DateTime date)>>>(nameof(ReadNews), new Dictionary<string, HashSet<(int newsId, DateTime date)>>());
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _storage.AddOrUpdateValue(nameof(ReadNews), value);
        }

        /// <summary>
        /// The chart type, time frame and price type each have a separate cash-equity key below, so
        /// changing one never changes its counterpart.
        /// </summary>
        public static ChartType ChartType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _storage.GetValueOrDefault<ChartType>(nameof(ChartType));
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _storage.AddOrUpdateValue(nameof(ChartType), value);
        }

        public static ChartType CashEquityChartType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _storage.GetValueOrDefault<ChartType>(nameof(CashEquityChartType));
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _storage.AddOrUpdateValue(nameof(CashEquityChartType), value);
        }

        /// <summary>
        /// Chart preferences are held as a single string; this class neither parses nor checks it.
        /// </summary>
        public static string ChartPreferences
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _storage.GetValueOrDefault<string>(nameof(ChartPreferences));
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _storage.AddOrUpdateValue(nameof(ChartPreferences), value);
        }

        public static TimeFrame TimeFrame
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _storage.GetValueOrDefault<TimeFrame>(nameof(TimeFrame));
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _storage.AddOrUpdateValue(nameof(TimeFrame), value);
        }

        public static TimeFrame CashEquityTimeFrame
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _storage.GetValueOrDefault<TimeFrame>(nameof(CashEquityTimeFrame));
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _storage.AddOrUpdateValue(nameof(CashEquityTimeFrame), value);
        }

        public static PriceType PriceType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _storage.GetValueOrDefault<PriceType>(nameof(PriceType));
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _storage.AddOrUpdateValue(nameof(PriceType), value);
        }

        public static PriceType CashEquityPriceType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _storage.GetValueOrDefault<PriceType>(nameof(CashEquityPriceType));
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _storage.AddOrUpdateValue(nameof(CashEquityPriceType), value);
        }

        /// <summary>
        /// This and the next property are independent switches, each read afresh from storage on
        /// every access.
        /// </summary>
        public static bool UseMocksForV2TradesAndOrders
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _storage.GetValueOrDefault<bool>(nameof(UseMocksForV2TradesAndOrders));
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _storage.AddOrUpdateValue(nameof(UseMocksForV2TradesAndOrders), value);
        }

        public static bool UseMocksForSimulations
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _storage.GetValueOrDefault<bool>(nameof(UseMocksForSimulations));
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _storage.AddOrUpdateValue(nameof(UseMocksForSimulations), value);
        }

        public static bool DevOptionsAreEnabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _storage.GetValueOrDefault<bool>(nameof(DevOptionsAreEnabled));
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _storage.AddOrUpdateValue(nameof(DevOptionsAreEnabled), value);
        }
        /// <summary>
        /// One last-tab string per market id; setting a market again replaces its earlier tab.
        /// </summary>
        public static Dictionary<int, string> MarketIdToCashEquityLastTab
        {
            // Setting the same market id twice in the dictionary replaces its entry. The setter
            // writes the whole dictionary, so entries dropped from it before saving are gone from
            // storage.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _storage.GetValueOrDefault<Dictionary<int, string>>(nameof(MarketIdToCashEquityLastTab), new Dictionary<int, string>());
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _storage.AddOrUpdateValue(nameof(MarketIdToCashEquityLastTab), value);
        }

        /// <summary>
        /// Stored apart from the session count below, so resetting one leaves the other as it was.
        /// </summary>
        public static bool PushNotificationConfirmationUserChoiceSetAsDisabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _storage.GetValueOrDefault<bool>(nameof(PushNotificationConfirmationUserChoiceSetAsDisabled));
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _storage.AddOrUpdateValue(nameof(PushNotificationConfirmationUserChoiceSetAsDisabled), value);
        }

        /// <summary>
        /// A ushort can't hold a negative count, and its maximum is 65535.
        /// </summary>
        public static ushort CurrentSessionsCountBeforePushNotificationConfirmationTrigger
        {
            // A caller adding to this value gets an int back and must cast it to ushort. In an
            // unchecked context, (ushort)(65535 + 1) wraps to 0.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _storage.GetValueOrDefault<ushort>(nameof(CurrentSessionsCountBeforePushNotificationConfirmationTrigger));
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _storage.AddOrUpdateValue(nameof(CurrentSessionsCountBeforePushNotificationConfirmationTrigger), value);
        }

        /// <summary>
        /// Applies to the static state shared by every caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Reset()
        {
            // Only the cache is cleared: stored values stay, and the next AdvancedPositionsUser
            // get reads storage again. No other property holds a cache, so none of them is
            // affected.
            _advancedPositionsUser = null;
        }

        /// <summary>
        /// Internal, so only this assembly can swap the storage behind the static properties.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetImplementation(IStorage settings)
        {
            // Swapping the storage does not clear the AdvancedPositionsUser cache, so call Reset
            // as well if the new storage may hold a different value.
            _storage = settings;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearImplementation()
        {
            // With the storage null, any property get or set that reaches the storage throws
            // NullReferenceException until a storage is set again. The exception is the
            // AdvancedPositionsUser getter while its value is still cached, since it returns the
            // field without touching storage.
            _storage = null;
        }
    }
}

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
    /// Static holder for user settings; every property is static and write-only here, so all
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
        }

        public static MarketOrderQuantityType MarketOrderQuantityType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public static bool ShouldCleanSecureStorage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public static bool ShouldShowWelcomeScreen
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public static InactivityTimeout InactivityTimeout
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public static bool IsFirstTimeLogIn
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public static bool IsBiometricAuthenticationEnabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public static bool ShouldAskToEnableBiometricAuthentication
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public static int UpdatesInterval
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public static bool HasPositionOpeningBeenTrackedInTheCurrentSession
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public static bool AdvancedTradeTicketUser
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public static bool EmailNotificationsEnabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public static bool PushNotificationsEnabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public static bool PushOrderNotificationsEnabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// The nullable field above can hold this value, so null means not yet known rather than
        /// false.
        /// </summary>
        public static bool AdvancedPositionsUser
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// The old token sits in its own property so the previous and current token can both be
        /// held at once.
        /// </summary>
        public static string PushNotificationsToken
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public static string OldPushNotificationsToken
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public static bool NetViews
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public static bool RemembersCredentials
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public static PushPayload Notification
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public static FenvaRexNotificationAction SelectedNotificationAction
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// Keyed by string, with a list of int ids per key; an empty list and a missing key are
        /// separate states.
        /// </summary>
        public static Dictionary<string, List<int>> LastSearchedMarkets
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public static bool FilterOutDebugLogsHaveBeenChangedByUser
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public static bool FilterOutDebugLogs
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public static bool FilterOutDralelia
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public static bool FilterLogsDoNotFilterOutExceptions
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public static bool FilterOutDiagnosticsClientHandler
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// A set per key, so the same news id on the same date is held only once; the same id with
        /// another date is a separate entry.
        /// </summary>
        public static Dictionary<string, HashSet<(int newsId, DateTime date)>> ReadNews
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public static ChartType ChartType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public static ChartType CashEquityChartType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public static string ChartPreferences
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public static TimeFrame TimeFrame
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public static TimeFrame CashEquityTimeFrame
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public static PriceType PriceType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public static PriceType CashEquityPriceType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public static bool UseMocksForV2TradesAndOrders
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public static bool UseMocksForSimulations
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public static bool DevOptionsAreEnabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        /// <summary>
        /// One last-tab string per market id; setting a market again replaces its earlier tab.
        /// </summary>
        public static Dictionary<int, string> MarketIdToCashEquityLastTab
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public static bool PushNotificationConfirmationUserChoiceSetAsDisabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// A ushort can't hold a negative count, and its maximum is 65535.
        /// </summary>
        public static ushort CurrentSessionsCountBeforePushNotificationConfirmationTrigger
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// Applies to the static state shared by every caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Reset()
        {
        }

        /// <summary>
        /// Internal, so only this assembly can swap the storage behind the static properties.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetImplementation(IStorage settings)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearImplementation()
        {
        }
    }
}

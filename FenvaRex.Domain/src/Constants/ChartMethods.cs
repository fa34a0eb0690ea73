/*
 * Holds the script text that drives an embedded web chart: format strings whose {0} is filled by
 * string.Format to build a call or assignment, the bare names of the same script functions, chart
 * event names, and parameter names. Everything here is a constant except the two static readonly
 * fields in ChartEvents, so callers build script text by formatting these strings.
 */
namespace FenvaRex.Domain.Constants
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;

    public static class ChartMethods
    {
        /// <summary>
        /// string.Format puts the argument text between the parentheses as it stands, so it must
        /// already be a valid script expression. For example, the argument "[1,2]" gives
        /// updatePositions([1,2]).
        /// </summary>
        public const string UpdatePositionsMethodFormat = "updatePositions({0})";
        public const string UpdateOrdersMethodFormat = "updateOrders({0})";
        public const string UpdateKnockoutPositionsMethodFormat = "updateKnockoutPositions({0})";
        /// <summary>
        /// This builds an assignment, not a function call: {0} becomes the whole right-hand side of
        /// window.chartSettings.
        /// </summary>
        public const string SetChartSettings = "window.chartSettings={0}";
        public const string UpdatePositionsMethodName = "updatePositions";
        public const string UpdateOrdersMethodName = "updateOrders";
        public const string UpdateKnockoutPositionsMethodName = "updateKnockoutPositions";
        public const string ToggleMarketNameMethodName = "toggleMarketName";
        public const string UpdateChartParameterMethodName = "updateChartParameter";
        /// <summary>
        /// The first argument is wrapped in single quotes and the second goes in as it stands. For
        /// example, "interval" and "'h1'" give window.updateChartParameter('interval','h1'), while
        /// a bare h1 would be read as a script identifier.
        /// </summary>
        private const string UpdateChartParameterMethodFormat = "window.updateChartParameter('{0}',{1})";

        /// <summary>
        /// Each event name is a plain string, so comparisons against incoming text are exact and
        /// case-sensitive.
        /// </summary>
        public static class ChartEvents
        {
            public const string ChartLoaded = "chartLoaded";
            public const string ChartStyleChanged = "chartStyleChanged";
            public const string IntervalChanged = "intervalChanged";
            public const string PriceTypeChanged = "priceTypeChanged";
            public const string CloseTrade = "closeTrade";
            public const string CancelOrder = "cancelOrder";
            public const string SaveChartSettings = "saveChartSettings";
            public const string SymbolLoaded = "symbolLoaded";

            public static readonly string[] ChartReadyEvents;

            [MethodImpl(MethodImplOptions.NoInlining)]
            static ChartEvents()
            {
            }

            public static readonly Dictionary<string, string> ChartEventMatching;
        }

        public static class ParameterNames
        {
            public const string MarketId = "marketId";
            public const string Interval = "interval";
            public const string HideMarketName = "hideMarketName";
            public const string PriceType = "priceType";
            public const string ChartType = "chartType";
        }
    }
}

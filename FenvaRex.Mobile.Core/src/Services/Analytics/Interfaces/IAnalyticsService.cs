using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Enums.Localytics;
using FenvaRex.Mobile.Core.Enums.Analytics;
using FenvaRex.Mobile.Core.Services.Analytics;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Attributes;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Libs.Miscellaneous.Attributes;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Services.Analytics.Interfaces
{
    /// <summary>
    /// Records user actions such as trades, orders, watchlists and logins for analytics.
    /// </summary>
    [ModularMonolithMigrationWorkaroundAttribute("Will be moved to dedicated analytics module.")]
    public interface IAnalyticsService
    {
        /// <summary>
        /// The only member here that must always run on the UI thread.
        /// </summary>
        [UiMethod(UiThreadUsage.RequiredAlways)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetUserName(string userName);

        /// <summary>
        /// Attaches customer and account identifiers, with a flag for MetaTrader clients.
        /// </summary>
        [UiMethod(UiThreadUsage.NotApplicable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetCustomerUserId(string customerUniqueId, int clientAccountId, int accountOperatorId, bool isMetaTraderClient);

        /// <summary>
        /// Records which market tag the user browsed.
        /// </summary>
        [UiMethod(UiThreadUsage.NotApplicable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        void TrackBrowseMarkets(string marketTag);

        /// <summary>
        /// Records the search term together with how many results it returned.
        /// </summary>
        [UiMethod(UiThreadUsage.NotApplicable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        void TrackSearchMarkets(string searchTerm, int numberOfResults);

        /// <summary>
        /// Records a login with no identity attached.
        /// </summary>
        [UiMethod(UiThreadUsage.NotApplicable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        void TrackSuccessfulLogin();

        /// <summary>
        /// Records a visit to the notifications page.
        /// </summary>
        [UiMethod(UiThreadUsage.NotApplicable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        void TrackVisitNotificationsPage();

        /// <summary>
        /// Records a visit to the settings screen.
        /// </summary>
        [UiMethod(UiThreadUsage.NotApplicable)]
        void AnalyticsVisitPathSetting();

        /// <summary>
        /// Records a completed trade with no details attached.
        /// </summary>
        [UiMethod(UiThreadUsage.NotApplicable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        void TrackSuccessfulTrade();

        /// <summary>
        /// The state (new, edit...) of the order the user is placing, tracked with what follows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetCurrentOrderState(State state);

        /// <summary>
        /// The page the user is on, tracked with what follows.
        /// </summary>
        void SetCurrentPage(string pageName);

        /// <summary>
        /// The type, trigger and price level of the order being edited ("nil" when it has none).
        /// </summary>
        void SetCurrentOrderType(string orderType);

        void SetCurrentOrderTriggerType(string triggerType);

        void SetCurrentOrderPriceLevel(string priceLevel);

        /// <summary>
        /// Counts a metric note up while its operation runs, and down when it ends.
        /// </summary>
        void IncreaseMetricNoteValue(KPI kpi);

        void DecreaseMetricNoteValue(KPI kpi);

        /// <summary>
        /// The id of the order last placed, kept for the events that follow it.
        /// </summary>
        void SetCurrentOrderIdForFutureUse(string orderId);

        string GetCurrentOrderIdForFutureUse();

        void TrackFinishedEditOrder();

        /// <summary>
        /// Forgets the DMA trade's details tracked with the order.
        /// </summary>
        void ClearDmaTradeInformation();

        /// <summary>
        /// The stake and market of the trade the user is placing, tracked with what follows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetTradeInformation(decimal? stakeValue, int marketId);

        /// <summary>
        /// Records a partial close with its direction, market and realised profit or loss type;
        /// source is optional.
        /// </summary>
        [UiMethod(UiThreadUsage.NotApplicable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        void TrackPositionClosedPartial(Direction direction, string assetClass, string marketName,
            RealisedProfitAndLossType realisedProfitAndLoss,
            string source = null);

        /// <summary>
        /// Records a position edit, including whether take profit and stop loss are set.
        /// </summary>
        [UiMethod(UiThreadUsage.NotApplicable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        void TrackEditPosition(Direction direction, string assetClass, string marketName, bool takeProfitSet, bool stopLossSet,
            string source = null);

        /// <summary>
        /// Records an immediate trade with the same fields as order tracking.
        /// </summary>
        [UiMethod(UiThreadUsage.NotApplicable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        void TrackTradePlaced(Direction direction, string assetClass, string marketName, bool takeProfitSet, bool stopLossSet,
            string source = null);

        /// <summary>
        /// Records an order placement, noting take profit and stop loss.
        /// </summary>
        [UiMethod(UiThreadUsage.NotApplicable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        void TrackOrderPlaced(Direction direction, string assetClass, string marketName, bool takeProfitSet, bool stopLossSet,
            string source = null);

        /// <summary>
        /// Records an order edit.
        /// </summary>
        [UiMethod(UiThreadUsage.NotApplicable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        void TrackEditOrder(Direction direction, string assetClass, string marketName, bool takeProfitSet, bool stopLossSet,
            string source = null);

        /// <summary>
        /// Records a chart opening for a market.
        /// </summary>
        [UiMethod(UiThreadUsage.NotApplicable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        void TrackChartOpened(string assetClass, string marketName, string source = null);

        /// <summary>
        /// Records a price alert with its direction.
        /// </summary>
        [UiMethod(UiThreadUsage.NotApplicable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        void TrackPriceAlertCreated(Direction direction, string assetClass, string marketName, string source = null);

        /// <summary>
        /// Records watchlist creation, with an optional source.
        /// </summary>
        [UiMethod(UiThreadUsage.NotApplicable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        void TrackWatchlistCreation(string source = null);

        /// <summary>
        /// Records watchlist deletion.
        /// </summary>
        [UiMethod(UiThreadUsage.NotApplicable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        void TrackWatchlistDeletion(string source = null);

        /// <summary>
        /// Records a market being added to a watchlist.
        /// </summary>
        [UiMethod(UiThreadUsage.NotApplicable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        void TrackAddToWatchlist(string assetClass, string marketName, string source = null);

        /// <summary>
        /// Records a market being viewed.
        /// </summary>
        [UiMethod(UiThreadUsage.NotApplicable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        void TrackMarketView(string assetClass, string marketName, string source = null);

        /// <summary>
        /// Records markets being reordered within a watchlist.
        /// </summary>
        [UiMethod(UiThreadUsage.NotApplicable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        void TrackWatchlistMarketReorder(string source = null);

        /// <summary>
        /// Records watchlists being reordered on the manage screen.
        /// </summary>
        [UiMethod(UiThreadUsage.NotApplicable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        void TrackManageWatchlistReorder(string source = null);

        /// <summary>
        /// Records a watchlist being renamed.
        /// </summary>
        [UiMethod(UiThreadUsage.NotApplicable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        void TrackManageWatchlistRename(string source = null);

        /// <summary>
        /// A builder for the properties of an event logged with LogEvent.
        /// </summary>
        IAnalyticsParamsBuilder GetAnalyticsParamsBuilder();

        /// <summary>
        /// Records the event with the properties built for it.
        /// </summary>
        void LogEvent(AnalyticsEventNames eventName, IAnalyticsParams analyticsParams);

        /// <summary>
        /// Records a created alert with its market and level.
        /// </summary>
        System.Threading.Tasks.Task TrackAsync(EventPriceAlertCreated priceAlertCreated);

        /// <summary>
        /// Tracks an event of its own kind (for example a funding page's navigation) with the user's attributes.
        /// </summary>
        Task TrackEventAsync(AnalyticsEvent analyticsEvent);
    }
}

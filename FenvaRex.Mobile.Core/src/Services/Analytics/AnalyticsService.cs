/*
 * Builds analytics events and sends them to App Center Analytics. The setter methods keep user and
 * current-order details in one shared dictionary. Every Track call copies that dictionary and lays
 * the event's own non-null properties over it, so each event carries the latest context plus its
 * own details. The public tracking methods differ mostly in the event name and property pairs they
 * pass, and the four trade and order events share one helper. A setter must run before a tracking
 * call for its value to appear on that event.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Enums.Localytics;
using FenvaRex.Mobile.Core.Enums.Analytics;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;

namespace FenvaRex.Mobile.Core.Services.Analytics
{
    /// <summary>
    /// Sends each user action as an analytics event named after it, with its details as properties
    /// and the user's identifiers, once set, attached to every event.
    /// </summary>
    public class AnalyticsService : IAnalyticsService
    {
        /// <summary>
        /// User and order context, keyed by property name. Every tracked event starts from a copy
        /// of it, so a value set here stays on later events until it is replaced or removed.
        /// </summary>
        private readonly Dictionary<string, string> _user = new Dictionary<string, string>();
        /// <summary>
        /// Running count per KPI, changed only by the increase and decrease methods below.
        /// </summary>
        private readonly Dictionary<KPI, int> _metricNotes = new Dictionary<KPI, int>();

        public void SetUserName(string userName) => _user["userName"] = userName;

        public void SetCustomerUserId(string customerUniqueId, int clientAccountId, int accountOperatorId, bool isMetaTraderClient)
        {
            _user["customerId"] = customerUniqueId;
            // Numbers and flags are stored as strings because event properties map strings to
            // strings, so a true flag becomes "True".
            _user["clientAccountId"] = clientAccountId.ToString();
            _user["accountOperatorId"] = accountOperatorId.ToString();
            _user["isMetaTraderClient"] = isMetaTraderClient.ToString();
        }

        public void TrackBrowseMarkets(string marketTag) => Track("BrowseMarkets", ("marketTag", marketTag));

        public void TrackSearchMarkets(string searchTerm, int numberOfResults) =>
            Track("SearchMarkets", ("searchTerm", searchTerm), ("numberOfResults", numberOfResults));

        public void TrackSuccessfulLogin() => Track("SuccessfulLogin");

        public void TrackVisitNotificationsPage() => Track("VisitNotificationsPage");

        public void AnalyticsVisitPathSetting() => Track("VisitPathSetting");

        public void TrackSuccessfulTrade() => Track("SuccessfulTrade");

        public void SetCurrentOrderState(State state) => _user["currentOrderState"] = state.ToString();

        public void SetCurrentPage(string pageName) => _user["currentPage"] = pageName;

        public void SetCurrentOrderType(string orderType) => _user["currentOrderType"] = orderType;

        public void SetCurrentOrderTriggerType(string triggerType) => _user["currentOrderTriggerType"] = triggerType;

        public void SetCurrentOrderPriceLevel(string priceLevel) => _user["currentOrderPriceLevel"] = priceLevel;

        /// <summary>
        /// A KPI not counted yet starts from 0, so a first increase stores 1 and a first decrease
        /// stores -1.
        /// </summary>
        public void IncreaseMetricNoteValue(KPI kpi) => _metricNotes[kpi] = _metricNotes.GetValueOrDefault(kpi) + 1;

        public void DecreaseMetricNoteValue(KPI kpi) => _metricNotes[kpi] = _metricNotes.GetValueOrDefault(kpi) - 1;

        public void SetCurrentOrderIdForFutureUse(string orderId)
        {
            // A null, empty or whitespace id is ignored, and the previous order id stays in place.
            if (!string.IsNullOrWhiteSpace(orderId))
                _user["currentOrderId"] = orderId;
        }

        /// <summary>
        /// Null when no order id has been set.
        /// </summary>
        public string GetCurrentOrderIdForFutureUse() => _user.GetValueOrDefault("currentOrderId");

        /// <summary>
        /// With no order id set, the orderId property is dropped because Track skips null values.
        /// When an id is set, it also goes out as currentOrderId from the user context.
        /// </summary>
        public void TrackFinishedEditOrder() => Track("FinishedEditOrder", ("orderId", GetCurrentOrderIdForFutureUse()));

        /// <summary>
        /// Removing these keys stops later events from carrying the last trade's stake and market.
        /// </summary>
        public void ClearDmaTradeInformation()
        {
            _user.Remove("tradeStake");
            _user.Remove("tradeMarketId");
        }

        public void SetTradeInformation(decimal? stakeValue, int marketId)
        {
            // Invariant culture keeps the decimal point whatever the device language, so 1234.5 is
            // stored as "1234.5". A null stake stores a null value under the key.
            _user["tradeStake"] = stakeValue?.ToString(System.Globalization.CultureInfo.InvariantCulture);
            _user["tradeMarketId"] = marketId.ToString();
        }

        public void TrackPositionClosedPartial(Direction direction, string assetClass, string marketName, RealisedProfitAndLossType realisedProfitAndLoss, string source = null) =>
            Track("PositionClosedPartial", ("direction", direction), ("assetClass", assetClass), ("marketName", marketName), ("realisedProfitAndLoss", realisedProfitAndLoss), ("source", source));

        public void TrackEditPosition(Direction direction, string assetClass, string marketName, bool takeProfitSet, bool stopLossSet, string source = null) =>
            TrackTransaction("EditPosition", direction, assetClass, marketName, takeProfitSet, stopLossSet, source);

        public void TrackTradePlaced(Direction direction, string assetClass, string marketName, bool takeProfitSet, bool stopLossSet, string source = null) =>
            TrackTransaction("TradePlaced", direction, assetClass, marketName, takeProfitSet, stopLossSet, source);

        public void TrackOrderPlaced(Direction direction, string assetClass, string marketName, bool takeProfitSet, bool stopLossSet, string source = null) =>
            TrackTransaction("OrderPlaced", direction, assetClass, marketName, takeProfitSet, stopLossSet, source);

        public void TrackEditOrder(Direction direction, string assetClass, string marketName, bool takeProfitSet, bool stopLossSet, string source = null) =>
            TrackTransaction("EditOrder", direction, assetClass, marketName, takeProfitSet, stopLossSet, source);

        public void TrackChartOpened(string assetClass, string marketName, string source = null) =>
            Track("ChartOpened", ("assetClass", assetClass), ("marketName", marketName), ("source", source));

        public void TrackPriceAlertCreated(Direction direction, string assetClass, string marketName, string source = null) =>
            Track("PriceAlertCreated", ("direction", direction), ("assetClass", assetClass), ("marketName", marketName), ("source", source));

        public void TrackWatchlistCreation(string source = null) => Track("WatchlistCreation", ("source", source));

        public void TrackWatchlistDeletion(string source = null) => Track("WatchlistDeletion", ("source", source));

        public void TrackAddToWatchlist(string assetClass, string marketName, string source = null) =>
            Track("AddToWatchlist", ("assetClass", assetClass), ("marketName", marketName), ("source", source));

        public void TrackMarketView(string assetClass, string marketName, string source = null) =>
            Track("MarketView", ("assetClass", assetClass), ("marketName", marketName), ("source", source));

        public void TrackWatchlistMarketReorder(string source = null) => Track("WatchlistMarketReorder", ("source", source));

        public void TrackManageWatchlistReorder(string source = null) => Track("ManageWatchlistReorder", ("source", source));

        public void TrackManageWatchlistRename(string source = null) => Track("ManageWatchlistRename", ("source", source));

        public IAnalyticsParamsBuilder GetAnalyticsParamsBuilder() => new AnalyticsParamsBuilder();

        /// <summary>
        /// Each enum key's name becomes the property name, and the enum event's name becomes the
        /// event name.
        /// </summary>
        public void LogEvent(AnalyticsEventNames eventName, IAnalyticsParams analyticsParams) =>
            Track(eventName.ToString(), analyticsParams.Values.Select(value => (value.Key.ToString(), value.Value)).ToArray());

        /// <summary>
        /// Tracks synchronously and returns a completed task. The alert's market and both alert
        /// levels go out as properties.
        /// </summary>
        public Task TrackAsync(EventPriceAlertCreated priceAlertCreated)
        {
            var alert = priceAlertCreated.PriceAlert;
            Track("PriceAlertCreated", ("marketId", alert.MarketId), ("marketName", alert.Name),
                ("minimumAlertValue", alert.MinimumAlertValue), ("maximumAlertValue", alert.MaximumAlertValue));
            return Task.CompletedTask;
        }

        /// <summary>
        /// Shared by the four trade and order events, so they all carry the same six properties.
        /// </summary>
        private void TrackTransaction(string eventName, Direction direction, string assetClass, string marketName, bool takeProfitSet, bool stopLossSet, string source) =>
            Track(eventName, ("direction", direction), ("assetClass", assetClass), ("marketName", marketName), ("takeProfitSet", takeProfitSet), ("stopLossSet", stopLossSet), ("source", source));

        public System.Threading.Tasks.Task TrackEventAsync(AnalyticsEvent analyticsEvent)
        {
            // Only the event's name is sent, since the event object holds no properties.
            Track(analyticsEvent.Name);
            return System.Threading.Tasks.Task.CompletedTask;
        }

        private void Track(string eventName, params (string Name, object Value)[] attributes)
        {
            // A copy, so one event's properties never leak into the shared context. An attribute
            // with the same name as a context key overrides it for this event only.
            var properties = new Dictionary<string, string>(_user);
            foreach (var (name, value) in attributes)
            {
                // Null values are skipped, which leaves any context value of that name in place.
                // Other values go through ToString under the current culture, so enums give their
                // member names.
                if (value != null) properties[name] = value.ToString();
            }

            Microsoft.AppCenter.Analytics.Analytics.TrackEvent(eventName, properties);
        }
    }
}

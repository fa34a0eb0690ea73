// Stand-in for the analytics provider's event tracker (no analytics SDK runs here): events are written to the log.
using System.Collections.Generic;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces.OrderRequestsV2;
using FenvaRex.Domain.Models.Interfaces.OrderRequestsV2.Base;
using FenvaRex.Mobile.Core.Extensions;
using NLog;

namespace FenvaRex.Mobile.Core.Services
{
    public static class AppAnalytics
    {
        /// <summary>
        /// One shared manager for the whole app, created when the class is first used.
        /// </summary>
        public static AppAnalyticsManager AnalyticsManager { get; } = new AppAnalyticsManager();
    }

    public class AppAnalyticsManager
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Tracking never fails the flow that tracks.
        /// </summary>
        public void TryTrackEvent(AppAnalyticsEvent analyticsEvent)
        {
            // A null event is dropped quietly, so callers can pass a factory result without
            // checking it.
            if (analyticsEvent == null)
            {
                return;
            }

            // Joining the dictionary prints each entry as [Key, Value], e.g. "NewTrade [MarketId,
            // 42], [TransactionId, 7]", and a null value prints as empty.
            Logger.Info("{0} {1}", analyticsEvent.Name, string.Join(", ", analyticsEvent.Attributes));
        }
    }

    public class AppAnalyticsEvent
    {
        /// <summary>
        /// Private, so events are made only through the factory methods below, each fixing its own
        /// name.
        /// </summary>
        private AppAnalyticsEvent(string name, IDictionary<string, object> attributes)
        {
            Name = name;
            Attributes = attributes;
        }

        public string Name { get; }

        public IDictionary<string, object> Attributes { get; }

        public static AppAnalyticsEvent NewTradeEvent(IOrderRequestV2Base request, OrderSource source) =>
            new AppAnalyticsEvent("NewTrade", Describe(request, source));

        /// <summary>
        /// Passes no source, so a rejected trade carries only the request's ids and any trade
        /// details.
        /// </summary>
        public static AppAnalyticsEvent NewTradeWasRejectedEvent(IOrderRequestV2Base request) =>
            new AppAnalyticsEvent("NewTradeWasRejected", Describe(request, null));

        public static AppAnalyticsEvent PendingOrderEvent(long orderId, OrderStatus status) =>
            new AppAnalyticsEvent("PendingOrder", new Dictionary<string, object> { ["OrderId"] = orderId, ["Status"] = status });

        public static AppAnalyticsEvent ChartingTapEvent(string orderType) =>
            new AppAnalyticsEvent("ChartingTap", new Dictionary<string, object> { ["OrderType"] = orderType });

        private static IDictionary<string, object> Describe(IOrderRequestV2Base request, OrderSource? source)
        {
            // The null-conditional reads give null entries instead of throwing when the request or
            // its market is null.
            var attributes = new Dictionary<string, object>
            {
                ["MarketId"] = request?.Market?.Id,
                ["TransactionId"] = request?.TransactionId
            };
            if (source != null)
            {
                attributes["Source"] = source;
            }

            // Only trade requests add direction, quantity and expected price; other order requests
            // keep just the ids.
            if (request is ITradeRequestV2 trade)
            {
                attributes["Direction"] = trade.Direction;
                attributes["Quantity"] = trade.Quantity;
                attributes["ExpectedPrice"] = trade.GetExpectedPrice();
            }

            return attributes;
        }
    }
}

using System;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Models.Chart.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;

namespace FenvaRex.Mobile.Core.Models.Chart
{
    public static class ChartExtensions
    {
        /// <summary>
        /// The position as the chart draws it, with the P&amp;L the provider gives for it (none
        /// without a provider).
        /// </summary>
        public static IChartPosition ToChartPosition(this IPosition position, Func<PositionId, Money?> pnlProvider) =>
            new ChartPosition(position, pnlProvider?.Invoke(new PositionId(position.OrderId)));

        /// <summary>
        /// A stop or limit order as the chart draws it, under the transaction it is attached to.
        /// </summary>
        public static IChartOrder ToChartOrder(this IOrder order, long parentOrderId, OrderV2Type? parentOrderType) =>
            new ChartOrder(order.OrderId, null, null, order.Market.Id, order.Market.Name, order.Quantity?.Value ?? 0m,
                order.Direction, order.TriggerPrice?.Value ?? 0m, order.Type, order.TransactionId, order.OrderStatus)
            {
                ParentOrderId = new OrderId(parentOrderId),
                ParentOrderType = parentOrderType
            };

        /// <summary>
        /// The decimals a price of the market is shown with.
        /// </summary>
        public static int GetPricePrecision(this IMarket market) => (market as ISpreadMarket)?.PriceDecimalPlaces ?? 0;

        /// <summary>
        /// The position's P&amp;L at the price it would close at now.
        /// </summary>
        public static Money GetCurrentProfitAndLoss(this IPosition position) =>
            position.CalculateProfitAndLoss(position.Market.GetPriceForDirection(position.Direction == Direction.Buy ? Direction.Sell : Direction.Buy));
    }
}

using System.Collections.Generic;
using System.Linq;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Trade.Interfaces
{
    /// <summary>
    /// The orders whose associated stops and limits are checked, and cancelled where disabled.
    /// </summary>
    public class CancelAssociatedStopLimitsParameter
    {
        public CancelAssociatedStopLimitsParameter(IEnumerable<IOrder> orders)
        {
            Orders = orders;
        }

        public IEnumerable<IOrder> Orders { get; }

        /// <summary>
        /// The market of the first order, or null when there is none.
        /// </summary>
        public string MarketId => Orders.FirstOrDefault()?.Market?.Id.ToString();

        public Direction QuoteDirection => Orders.FirstOrDefault()?.Direction ?? Direction.Buy;

        public OrderType OrderType => Orders.FirstOrDefault()?.Type == SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums.OrderV2Type.Limit
            ? OrderType.Limit
            : OrderType.StopLimitOrder;
    }
}

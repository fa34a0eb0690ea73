/*
 * Holds the request sent and the order returned, and turns a rejected order into an
 * OrderPlacementException when asked.
 */
using FenvaRex.Domain.Exceptions;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Trade.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Trade
{
    public class TradeResponse : ITradeResponse
    {
        public TradeResponse(ITradeRequest request, ITradeOrder tradeOrder)
        {
            Request = request;
            TradeOrder = tradeOrder;
        }

        public ITradeRequest Request { get; }

        public ITradeOrder TradeOrder { get; }

        public void ThrowIfAnyOrderProcessingException()
        {
            // A null order throws nothing; the message is the order's error text, or its
            // translated status when that text is null.
            if (TradeOrder != null && !TradeOrder.IsAccepted)
            {
                throw new OrderPlacementException(TradeOrder.ErrorMessage ?? TradeOrder.StatusTranslated);
            }
        }
    }
}

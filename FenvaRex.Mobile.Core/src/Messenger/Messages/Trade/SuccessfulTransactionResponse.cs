/*
 * Holds a trade order response together with the context it was placed in: market, order type,
 * direction, the ticket state, whether it came from the advanced ticket, and whether take-profit
 * or stop-loss was set. Every value is fixed at construction and exposed read-only. The one
 * exception is IsApproved, which starts false and can be set afterwards.
 */
using FenvaRex.Mobile.Core.Messenger.Messages.Trade.Base;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Enums;

namespace FenvaRex.Mobile.Core.Messenger.Messages.Trade
{
    public class SuccessfulTransactionResponse : ITradeOrderResponse
    {
        private readonly Direction direction;
        private readonly OrderType orderType;
        private readonly ITradeOrder tradeOrder;
        private readonly IMarket market;
        private readonly bool fromAdvancedTicked;
        private readonly State state;
        private readonly bool takeProfitSet;
        private readonly bool stopLossSet;
        private readonly decimal? originalTradeQuantity;
        /// <summary>
        /// The only mutable field; false until assigned through IsApproved.
        /// </summary>
        private bool isApproved;

        /// <summary>
        /// No argument is checked for null. originalTradeQuantity defaults to null when the caller
        /// leaves it out.
        /// </summary>
        public SuccessfulTransactionResponse(
            ITradeOrder tradeOrder,
            IMarket market,
            OrderType orderType,
            Direction direction,
            bool fromAdvancedTicked,
            State state,
            bool takeProfitSet,
            bool stopLossSet,
            decimal? originalTradeQuantity = null)
        {
            this.tradeOrder = tradeOrder;
            this.market = market;
            this.orderType = orderType;
            this.direction = direction;
            this.fromAdvancedTicked = fromAdvancedTicked;
            this.state = state;
            this.takeProfitSet = takeProfitSet;
            this.stopLossSet = stopLossSet;
            this.originalTradeQuantity = originalTradeQuantity;
        }

        public Direction Direction
        {
            get => direction;
        }

        public OrderType OrderType
        {
            get => orderType;
        }

        public ITradeOrder TradeOrderResponse
        {
            get => tradeOrder;
        }

        public bool IsApproved
        {
            get => isApproved;
            // Assigning the value already held returns early without writing.
            set
            {
                if (isApproved == value)
                    return;

                isApproved = value;
            }
        }

        public IMarket Market
        {
            get => market;
        }

        public bool FromAdvancedTicked
        {
            get => fromAdvancedTicked;
        }

        public State State
        {
            get => state;
        }

        public bool TakeProfitSet
        { 
            get => takeProfitSet;
        }

        public bool StopLossSet
        { 
            get => stopLossSet;
        }

        /// <summary>
        /// Null unless the constructor's optional quantity was supplied.
        /// </summary>
        public decimal? OriginalTradeQuantity
        {
            get => originalTradeQuantity;
        }
    }
}

using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Enums;

namespace FenvaRex.Mobile.Core.NavigationParams
{
    /// <summary>
    /// Opens the trade ticket on a market, buying on the trade segment unless told otherwise.
    /// </summary>
    public class NavigateToTradeTicketParams : IMarketNavigateToTradeParams
    {
        public NavigateToTradeTicketParams(IMarket market, Direction direction = Direction.Buy, TransactionGeneralType transactionGeneralType = TransactionGeneralType.Trade)
        {
            Market = market;
            Direction = direction;
            TransactionGeneralType = transactionGeneralType;
        }

        /// <summary>
        /// Opens the ticket prefilled with a quantity, e.g. a sell of the whole held amount.
        /// </summary>
        public NavigateToTradeTicketParams(IMarket market, Direction direction, decimal quantity) : this(market, direction)
        {
            Quantity = quantity;
        }

        public IMarket Market { get; }

        public decimal? Quantity { get; }

        public Direction Direction { get; }

        public TransactionGeneralType TransactionGeneralType { get; }
    }
}

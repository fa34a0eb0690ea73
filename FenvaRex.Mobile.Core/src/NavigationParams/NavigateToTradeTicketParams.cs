using System.Linq;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using MvvmCross;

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

        /// <summary>
        /// Opens the ticket on the market of a held position, with the quantity held: the market is the one the open
        /// positions pool holds positions on under this id.
        /// </summary>
        public NavigateToTradeTicketParams(int marketId, Direction direction, decimal quantity)
            : this(Mvx.IoCProvider.Resolve<IOpenPositionsPool>().GetPositionsForMarket(marketId.ToString()).FirstOrDefault()?.Market, direction, quantity)
        {
        }

        public IMarket Market { get; }

        public decimal? Quantity { get; }

        public Direction Direction { get; }

        public TransactionGeneralType TransactionGeneralType { get; }
    }
}

using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Enums;

namespace FenvaRex.Mobile.Core.Actions.Transactions.Interfaces
{
    /// <summary>
    /// What NavigateToTradeTicketAction opens the ticket on: the market, the side and the segment (trade or order).
    /// </summary>
    public interface INavigateToTradeTicketParams : IMarketHolder
    {
        Direction Direction { get; }

        TransactionGeneralType TransactionGeneralType { get; }

        /// <summary>
        /// The quantity the ticket opens with, when the caller gives one (e.g. a sell of the whole held amount).
        /// </summary>
        decimal? Quantity { get; }
    }
}

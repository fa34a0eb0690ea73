using System.Collections.Generic;
using System.Linq;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;

namespace FenvaRex.Mobile.Core.Models.Trade
{
    /// <summary>
    /// What a close of positions closes: the net position (its positions are the base ones), the deals of it to close
    /// (the affected ones) and the quote accepted for the close, if any.
    /// </summary>
    public class ClosePositionsParameter
    {
        public ClosePositionsParameter(IPositionsAggregate position, IEnumerable<IPosition> deals, QuoteChange quote = null)
        {
            Position = position;
            Deals = deals?.ToList() ?? new List<IPosition>();
            Quote = quote;
        }

        public IPositionsAggregate Position { get; }

        public IList<IPosition> Deals { get; }

        public QuoteChange Quote { get; }

        /// <summary>
        /// A close needs the net position it closes.
        /// </summary>
        public bool IsValid => Position?.Market != null;

        /// <summary>
        /// The ids of the positions to close.
        /// </summary>
        public List<long> AffectedPositions => Deals.Select(deal => deal.OrderId).ToList();

        /// <summary>
        /// The ids of all the net position's positions.
        /// </summary>
        public List<long> BasePositions => Position?.Positions.Select(position => position.OrderId).ToList() ?? new List<long>();

        /// <summary>
        /// The price the close goes at: the quote's when one was accepted, else the market's last.
        /// </summary>
        public PriceChange Price => Quote != null
            ? new PriceChange { MarketId = Position.Market.Id, Bid = Quote.BidPrice, Offer = Quote.OfferPrice }
            : new PriceChange { MarketId = Position.Market.Id, Bid = Position.Market.MarketPrice?.SellPrice ?? 0, Offer = Position.Market.MarketPrice?.BuyPrice ?? 0 };
    }
}

using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Base;

namespace FenvaRex.Mobile.Core.PresentationObjects.Positions
{
    /// <summary>
    /// The position a trade ticket adds to or closes: its open price, its market's prices and its
    /// quantity, as the ticket shows them.
    /// </summary>
    public class AssociatedPositionPO
    {
        public AssociatedPositionPO(IPosition position)
        {
            Position = position;
            OpenPrice = new AmountPO(position.OpenPrice?.Value);
            MarketPrice = new MarketPricePO { Bid = position.Market?.MarketPrice?.SellPrice, Offer = position.Market?.MarketPrice?.BuyPrice };
            Quantity = new AmountPO(position.Quantity?.Value);
        }

        public IPosition Position { get; }

        public AmountPO OpenPrice { get; set; }

        public MarketPricePO MarketPrice { get; }

        public AmountPO Quantity { get; }

        public class MarketPricePO
        {
            public decimal? Bid { get; set; }

            public decimal? Offer { get; set; }
        }
    }
}

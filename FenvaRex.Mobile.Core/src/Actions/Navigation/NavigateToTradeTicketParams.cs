using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Navigation
{
    /// <summary>
    /// The launch data of the trade ticket journey: what the ticket opens prefilled with.
    /// </summary>
    public class NavigateToTradeTicketParams
    {
        public int MarketId { get; set; }

        public Direction RawDirection { get; set; }

        public TradeType TradeType { get; set; }

        public decimal Size { get; set; }

        public ProtectionParams Stop { get; set; }

        public ProtectionParams Limit { get; set; }

        public decimal? Bbo { get; set; }

        public decimal? Price { get; set; }

        public int PriceTickDecimalPlaces { get; set; }
    }
}

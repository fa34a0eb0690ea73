using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Models
{
    /// <summary>
    /// The trade a simulation is of: the type of trade, the margin it requires (as a value, a stake and
    /// their texts) and its stake; a knockout simulation sets them over the server's.
    /// </summary>
    public class TradeSimulationDetails
    {
        public TradeSimulationDetails(Money marginRequired)
        {
            RequiredMargin = marginRequired.Value;
            RequiredMarginDesc = marginRequired.FormattedWithCurrency;
            ClientPositionOverview = new ClientPositionOverview { Margin = new MarginOverview { Required = RequiredMarginDesc } };
        }

        public TradeType Type { get; set; } = TradeType.Open;

        public decimal RequiredMargin { get; set; }

        public decimal RequiredMarginStake { get; set; }

        public string RequiredMarginDesc { get; set; }

        public decimal Stake { get; set; }

        public ClientPositionOverview ClientPositionOverview { get; }
    }

    /// <summary>
    /// The position the simulated trade leaves: its margin as shown.
    /// </summary>
    public class ClientPositionOverview
    {
        public MarginOverview Margin { get; set; }
    }

    public class MarginOverview
    {
        public string Required { get; set; }

        public string RequiredDesc { get; set; }
    }

    /// <summary>
    /// The simulation of a trade on the server's reply, with the quantity, side and market simulated.
    /// </summary>
    public record TradeSimulationTransaction(decimal? Quantity, Domain.Enums.Direction Direction, IMarket Market, ISimulateTradeOrderResponse Response);

    /// <summary>
    /// Which knockout level a trade is simulated on: the level it is on (OnSpecific) or a level away
    /// from it (OffSpecific); None for a trade on no knockout level.
    /// </summary>
    public enum MarketOption
    {
        None,
        OnSpecific,
        OffSpecific
    }


    /// <summary>
    /// The margins a knockout market asks: at any distance, and at ten levels (positive) away.
    /// </summary>
    public class KnockoutMargins
    {
        public decimal AnyKnockOutMargin { get; set; }

        public decimal PosTenKnockOutMargin { get; set; }
    }
}

namespace FenvaRex.Domain.Models.Interfaces
{
    public static class MarketOptionExtensions
    {
        public static bool IsOnSpecific(this MarketOption option) => option == MarketOption.OnSpecific;

        public static bool IsOffSpecific(this MarketOption option) => option == MarketOption.OffSpecific;
    }
}

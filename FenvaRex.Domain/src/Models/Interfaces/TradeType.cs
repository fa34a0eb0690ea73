namespace FenvaRex.Domain.Models.Interfaces
{
    /// <summary>
    /// How a trade is dealt: opened at the market's price, or at its best bid/offer quantity.
    /// </summary>
    public enum TradeType
    {
        Open,
        Bbo
    }
}

/*
 * Knockout kind: zero for non-knockout markets, 1 bull, 2 bear.
 */
namespace FenvaRex.Domain.Enums
{
    public enum KnockoutMarketType
    {
        MarketNonKOType = 0,
        MarketBullType = 1,
        MarketBearType = 2
    }
}

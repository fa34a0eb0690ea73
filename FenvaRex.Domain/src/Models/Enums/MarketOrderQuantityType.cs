/*
 * Tells whether a market order's quantity is a share count or a notional value.
 */
namespace FenvaRex.Domain.Models.Enums
{
    public enum MarketOrderQuantityType
    {
        NumberOfShares = 0,
        NotionalValue = 1
    }
}

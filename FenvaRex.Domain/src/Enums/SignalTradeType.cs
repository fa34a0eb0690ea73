/*
 * Signal side: buy 1, sell 2, unlike Direction's Buy 0, Sell 1.
 */
namespace FenvaRex.Domain.Enums
{
    public enum SignalTradeType
    {
        Buy = 1,
        Sell = 2,
    }
}

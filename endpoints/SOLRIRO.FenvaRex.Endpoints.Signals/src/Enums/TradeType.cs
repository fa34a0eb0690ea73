/*
 * Trade direction with explicit values 1 and 2. Unlike the other enums here, it has no EnumMember
 * attributes.
 */
namespace SOLRIRO.FenvaRex.Endpoints.Signals.Enums
{
    public enum TradeType
    {
        Buy = 1,
        Sell = 2
    }
}

/*
 * No explicit values, so members run from Tolerance = 0 to ToleranceClassic = 8; reordering or
 * inserting one changes the numbers sent.
 */
namespace SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums
{
    public enum ExecutionPolicyType
    {
        Tolerance,

        MarketOrder,

        LimitFillOrKill,

        ToleranceOrCancel,

        Confirmation,

        Balance,

        RequestForQuote,

        TradeAgainstQuote,

        ToleranceClassic
    }
}

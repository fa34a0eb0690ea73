/*
 * Starts at 1, so default(PositionMethod) is 0 and has no name.
 */
namespace SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums
{
    public enum PositionMethod
    {
        LongOrShortOnly = 1,

        LongAndShort = 2
    }
}

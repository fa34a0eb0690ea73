/*
 * Unspecified = 0 is the default; Long and Short are 1 and 2.
 */
namespace SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums
{
    public enum PositionDirection
    {
        Unspecified = 0,

        Long = 1,

        Short = 2
    }
}

/*
 * Numbered from 1; the stop-limit request sends its applicability as a string instead.
 */
namespace SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums
{
    public enum OrderApplicability
    {
        GoodTillDate = 1,

        GoodTillCancelled = 2,

        GoodForDay = 3
    }
}

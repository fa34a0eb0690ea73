/*
 * Numbered from Pending = 1, with 7 skipped between Suspended = 6 and YellowCard = 8, so neither 0
 * nor 7 has a name.
 */
namespace SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums
{
    public enum OrderStatus
    {
        Pending = 1,

        Accepted = 2,

        Open = 3,

        Cancelled = 4,

        Rejected = 5,

        Suspended = 6,

        YellowCard = 8,

        Closed = 9,

        RedCard = 10,

        Triggered = 11
    }
}

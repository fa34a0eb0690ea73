/*
 * Success is 0, so an unassigned PlaceOrderStatus reads as Success.
 */
namespace SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums
{
    public enum PlaceOrderStatus
    {
        Success = 0,

        Failure = 1
    }
}

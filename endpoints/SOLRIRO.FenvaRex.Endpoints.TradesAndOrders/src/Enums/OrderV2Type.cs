/*
 * Type of OrderV2RequestItemDTO.OrderTypeId; Error = 0 is also the default value.
 */
namespace SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums
{
    public enum OrderV2Type
    {
        Error = 0,

        Market = 1,

        Stop = 2,

        Limit = 3,

        Balance = 4
    }
}

/*
 * Type of OrderV2RequestItemDTO.OrderDirectionId; 0 is NotSpecified, so the default value has a
 * name.
 */
namespace SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums
{
    public enum OrderDirectionType
    {
        NotSpecified = 0,

        Buy = 1,

        Sell = 2
    }
}

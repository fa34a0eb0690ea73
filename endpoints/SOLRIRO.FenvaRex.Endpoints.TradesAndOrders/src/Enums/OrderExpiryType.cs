/*
 * Implicit values Unknown = 0, GTT = 1, GTC = 2 and GFD = 3, used by ExpiryTypeId.
 */
namespace SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums
{
    public enum OrderExpiryType
    {
        Unknown,

        GTT,

        GTC,

        GFD
    }
}

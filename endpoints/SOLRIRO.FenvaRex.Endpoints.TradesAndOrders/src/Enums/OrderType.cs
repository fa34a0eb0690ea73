/*
 * Same numbers as OrderV2Type, except that value 1 is named Trade here and Market there.
 */
namespace SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums
{
    public enum OrderType
    {
        Error = 0,

        Trade = 1,

        Stop = 2,

        Limit = 3,

        Balance = 4
    }
}

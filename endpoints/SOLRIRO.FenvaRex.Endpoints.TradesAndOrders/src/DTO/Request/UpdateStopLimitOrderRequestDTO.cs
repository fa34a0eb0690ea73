/*
 * Inherits every member of the new stop-limit request and adds none.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request
{
    [DataContract]
    public class UpdateStopLimitOrderRequestDTO : NewStopLimitOrderRequestDTO
    {
    }
}

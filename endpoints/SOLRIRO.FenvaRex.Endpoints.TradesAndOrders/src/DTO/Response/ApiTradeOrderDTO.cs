/*
 * Market trade order: extends ApiOrderDTO with creation time, the trades it manages, its
 * associated stop and limit orders, and optional spread cost and commission.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;

[DataContract]
public class ApiTradeOrderDTO : ApiOrderDTO
{
    [DataMember]
    public DateTime CreatedDateTimeUTC { get; set; }

    [DataMember]
    public ApiManagedTradeDTO[]? ManagedTrades { get; set; }

    [DataMember]
    public ApiAssociatedDTO? AssociatedOrders { get; set; }

    [DataMember]
    public decimal? SpreadCost { get; set; }

    [DataMember]
    public decimal? Commission { get; set; }
}

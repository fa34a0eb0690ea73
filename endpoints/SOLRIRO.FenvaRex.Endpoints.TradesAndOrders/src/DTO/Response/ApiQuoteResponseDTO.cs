/*
 * Quote part of ApiTradeOrderResponseDTO: the quote id with its status and status reason as raw
 * integers.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;

[DataContract]
public class ApiQuoteResponseDTO
{
    [DataMember]
    public int QuoteId { get; set; }

    [DataMember]
    public int Status { get; set; }

    [DataMember]
    public int StatusReason { get; set; }
}

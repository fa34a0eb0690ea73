/*
 * One trade in trade history: inherits every member of ApiTradeOrderDTO and ApiOrderDTO and adds
 * opening order ids, market name, currency, realised profit or loss, trade reference, close-by and
 * liquidation flags, and margin.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;

[DataContract]
public class ApiTradeHistoryDTO : ApiTradeOrderDTO
{
    [DataMember]
    public int[]? OpeningOrderIds { get; set; }

    [DataMember]
    public string? MarketName { get; set; }

    [DataMember]
    public string? Currency { get; set; }

    [DataMember]
    public decimal? RealisedPnl { get; set; }

    [DataMember]
    public string? RealisedPnlCurrency { get; set; }

    [DataMember]
    public string? TradeReference { get; set; }

    [DataMember]
    public bool IsCloseBy { get; set; }

    [DataMember]
    public bool Liquidation { get; set; }

    [DataMember]
    public decimal? FixedInitalMargin { get; set; }
}

/*
 * Describes one trade listed in ApiTradeOrderDTO.ManagedTrades: its order, quantity, trading
 * account by id, code and name, and the last change time in UTC.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;

[DataContract]
public class ApiManagedTradeDTO
{
    [DataMember]
    public int OrderId { get; set; }

    [DataMember]
    public decimal Quantity { get; set; }

    [DataMember]
    public int TradingAccountId { get; set; }

    [DataMember]
    public string? TradingAccountCode { get; set; }

    [DataMember]
    public string? TradingAccountName { get; set; }

    /// <summary>
    /// Not nullable, so an absent value deserializes as DateTime.MinValue rather than null.
    /// </summary>
    [DataMember]
    public DateTime LastChangedDateTimeUTC { get; set; }
}

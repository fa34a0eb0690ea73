namespace FenvaRex.Mobile.Core.Enums.TradeV2
{
    /// <summary>
    /// Whether a user's amend or delete of an order reached the market, as its streamed change tells.
    /// </summary>
    public enum DeliveryStatus
    {
        Pending,
        Delivered,
        Undelivered
    }
}

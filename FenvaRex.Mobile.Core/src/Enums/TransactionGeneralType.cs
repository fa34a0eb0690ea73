namespace FenvaRex.Mobile.Core.Enums
{
    /// <summary>
    /// Segment of the trade ticket: a trade, an order, a DMA order or a price notification.
    /// </summary>
    public enum TransactionGeneralType
    {
        Trade,
        Order,
        Dma,
        Notification,
        Market,
        Limit,
        Edit
    }
}

namespace FenvaRex.Mobile.Core.Enums
{
    /// <summary>
    /// The kind of transaction a ticket or segment stands for.
    /// </summary>
    public enum TransactionGeneralType
    {
        Trade,
        Order,
        Dma,
        Notification,
        Edit,
        Market,
        Limit
    }
}

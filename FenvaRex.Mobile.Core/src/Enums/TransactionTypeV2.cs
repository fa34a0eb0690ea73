namespace FenvaRex.Mobile.Core.Enums
{
    /// <summary>
    /// Kind of transaction a V2 trade ticket, confirmation or order update is about.
    /// </summary>
    public enum TransactionTypeV2
    {
        Auto,
        Market,
        Limit,
        Stop,
        Bid,
        Offer,
        Rfq,
        Order,
        Notification,
        ReverseOcoLeg,
        ConditionalOrderParent,
        ConditionalOrder,
        AssociatedBreakEven
    }
}

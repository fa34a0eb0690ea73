namespace FenvaRex.Domain.Enums
{
    /// <summary>
    /// The action that was requested
    /// </summary>
    public enum RequestType
    {
        /// <summary>
        /// A new order was requested
        /// </summary>
        PlaceOrder = 1,
        /// <summary>
        /// A price move event was requested for the given order
        /// </summary>
        TriggerOrder = 2,
        /// <summary>
        /// An order's price parameters were changed
        /// </summary>
        AmendOrder = 3,
        /// <summary>
        /// A position's price parameters were changed
        /// </summary>
        AmendPosition = 4,
        /// <summary>
        /// An position was rolled to next day
        /// </summary>
        RollPosition = 5,
        /// <summary>
        /// An order was cancelled
        /// </summary>
        CancelOrder = 6,
        /// <summary>
        /// A position was settled, normally this means the client took a break in the trade, often not much can be done with it after this point
        /// </summary>
        SettlePosition = 7,
        /// <summary>
        /// A position was hedged
        /// </summary>
        HedgePosition = 8,
        /// <summary>
        /// A position was cancelled, normally this happens when a client requests an order cancel but it had already been traded
        /// </summary>
        CancelPosition = 9,
        /// <summary>
        /// Reserved
        /// </summary>
        ApproveOrder = 10,
        /// <summary>
        /// Reserved
        /// </summary>
        RejectOrder = 11,
        /// <summary>
        /// Reserved
        /// </summary>
        FillOrder = 12,
        /// <summary>
        /// Reserved
        /// </summary>
        ResetOrder = 13,
        /// <summary>
        /// Reserved
        /// </summary>
        RefreshBalance = 15,
        /// <summary>
        /// Reserved
        /// </summary>
        AmendBalance = 16,
        /// <summary>
        /// Reserved
        /// </summary>
        Hydrate = 17,
        /// <summary>
        /// Reserved
        /// </summary>
        ApproveQuote = 18,
        /// <summary>
        /// Reserved
        /// </summary>
        RejectQuote = 19,
        /// <summary>
        /// The recorded event was a repaired order
        /// </summary>
        RepairOrder = 20
    }
}

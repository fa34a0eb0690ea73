namespace FenvaRex.Domain.Enums
{
    /// <summary>
    /// if <see cref="OrderStatus"/> is <see cref="OrderStatus.Cancelled"/>, <see cref="OrderStatus.Rejected"/>, or <see cref="OrderStatus.Suspended"/>, this field will specify why
    /// This field is limited to 32 characters.
    /// </summary>
    public enum OrderStatusReasonCode
    {
        /// <summary>
        /// market maker has closed prices to new on this client
        /// </summary>
        ClientOnDealerWatchlist = 0,
        /// <summary>
        /// no reason for closing OK
        /// </summary>
        OK = 1,
        /// <summary>
        /// ClientOnDealerWatchlist above is 0, so an unset reason code reads as that rather than as
        /// OK.
        /// </summary>
        CancelledByClient = 2,
        YellowCard = 3,
        DMAMarket = 4,
        NEY = 5,
        IOU = 6,
        MCA = 7,
        FTD = 8
    }
}

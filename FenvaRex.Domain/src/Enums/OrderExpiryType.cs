namespace FenvaRex.Domain.Enums
{
    /// <summary>
    /// How long an Order will stay in the market
    /// </summary>
    public enum OrderExpiryType
    {
        /// <summary>
        /// The numbers match OrderApplicability: unknown 0, GTT 1, GTC 2, GFD 3, although the names
        /// differ.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Good till time (or date) e.g. GoodTillTime=3013-05-15T22:00:00Z. Default time is market close. 
        /// </summary>
        GTT = 1,
        /// <summary>
        /// Good till cancelled
        /// </summary>
        GTC = 2,
        /// <summary>
        /// Good for day e.g. until the end of an RFQ. Market close is the maximum time the order is valid until.
        /// </summary>
        GFD = 3
    }
}

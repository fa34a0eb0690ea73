namespace FenvaRex.Domain.Enums
{
    public enum OrderType
    {
        /// <summary>
        /// Error is 0, so an unset order type reads as Error.
        /// </summary>
        Error = 0,

        TradeOrder = 1,

        /// <summary>
        /// A LimitOrderStop can be one of a Limit or Stop order
        /// </summary>
        StopLimitOrder = 2,

        Limit = 3,
    }
}

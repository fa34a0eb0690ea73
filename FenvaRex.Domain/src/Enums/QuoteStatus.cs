namespace FenvaRex.Domain.Enums
{
    /// <summary>
    /// Quote status
    /// </summary>
    public enum QuoteStatus
    {
        /// <summary>
        /// No quote app status means that the quote result with this status <b>is not</b> a quote,
        /// e.g. MT4 quote with no quote app status is an order response. Ignore it.
        /// </summary>
        NoQuoteAppStatus = 0,

        /// <summary>
        /// Quote request has passed first stage validation but not yet accepted, 
        /// pending acceptance the request has been asynchronously sent to the market maker, 
        /// do not submit a second stage request until status="Accepted"/"Closed"
        /// </summary>
        Pending = 1,

        /// <summary>
        /// Quote is confirmed and open in the market
        /// </summary>
        Accepted = 2,

        /// <summary>
        /// New was rejected by a market maker, with ReasonCode (an <see cref="OrderStatusReasonCode"/> value) specifying the reason
        /// </summary>
        Rejected = 3,

        /// <summary>
        /// an open order was closed successfully getting a fill, or a stop was couldn't get filled at all, 
        /// or a stop was filled at a quote way outside of the stop trigger price
        /// </summary>
        Closed = 4,

        /// <summary>
        /// there is a fundamental problem with this order 
        /// that requires IT support, usually a data problem.
        /// </summary>
        Error = 5,

        /// <summary>
        /// the market maker took too long and did not finish pricing the quote
        /// </summary>
        RedCard = 6
    }
}

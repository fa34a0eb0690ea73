namespace FenvaRex.Domain.Enums
{
    /// <summary>
    /// Order status
    /// </summary>
    public enum OrderStatus
    {
        /// <summary>
        /// update has passed first stage validation but not yet accepted, 
        /// pending acceptance the request has been asynchronously sent to the market maker, do not submit a second stage request until status="Accepted"/"Open
        /// </summary>
        Pending = 1,
        /// <summary>
        /// Order is confirmed but not yet open, orders are generally accepted before being opened.
        /// </summary>
        Accepted = 2,
        /// <summary>
        /// order is confirmed and open in the market
        /// </summary>
        Open = 3,
        /// <summary>
        /// order has been cancelled
        /// </summary>
        Cancelled = 4,
        /// <summary>
        /// new was rejected by a dealer, with ReasonCode (an orderrejectionreason value) specifying the reason
        /// </summary>
        Rejected = 5,
        /// <summary>
        /// order has never been activated, or the market maker most in control of the order has closed prices to it
        /// </summary>
        Suspended = 6,
        /// <summary>
        /// order is open, but waiting intervention to resolve some ambiguity or missing data. 
        /// Actions taken on the order can result in it being cancelled.
        /// </summary>
        YellowCard = 8,
        /// <summary>
        /// an open order was closed successfully getting a fill, or a stop was couldn't get filled at all, 
        /// or a stop was filled at a quote way outside of the stop trigger price
        /// </summary>
        Closed = 9,
        /// <summary>
        /// there is a fundamental problem with this order 
        /// that requires urgent clarification or intervention from the structures team, usually a data problem; 
        /// actions by the client will not generally de-red an order
        /// </summary>
        RedCard = 10,
        /// <summary>
        /// stop or limit has triggered but is yet to become a position or filled advice (client should assume order is closed and filled)
        /// </summary>
        Triggered = 11
    }
}

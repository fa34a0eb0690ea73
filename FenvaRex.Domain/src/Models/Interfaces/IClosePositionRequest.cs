using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Enums;

namespace FenvaRex.Domain.Models.Interfaces
{
    /// <summary>
    /// Command object to close a position held in a market
    /// </summary>
    public interface IClosePositionRequest
    {
        /// <summary>
        /// The market that is being closed
        /// </summary>
        IMarket Market { get; }

        /// <summary>
        /// The direction the position being closed is in
        /// </summary>
        Direction Direction { get; }

        /// <summary>
        /// List of selected order ids in the market being closed
        /// </summary>
        int[] OrderIds { get; }

        /// <summary>
        /// The quantity that is to be closed.
        /// If the order ids counr > 1, then this is ignored.
        /// </summary>
        decimal Quantity { get; }

        /// <summary>
        /// The latest bid for the market
        /// </summary>
        decimal BidPrice { get; }

        /// <summary>
        /// The latest offer for the market
        /// </summary>
        decimal OfferPrice { get; }

        /// <summary>
        /// Trading account on which the position is closed.
        /// </summary>
        int TradingAccountId { get; }

        /// <summary>
        /// if this is below the level it will fail.  
        /// if > 0 then the system will try to get the price if not it will give the caller an option between one tick worse or one tick beyond.  
        /// if a quote is given in this call then it will attempt to place an order with no further prompting to the caller.
        /// </summary>
        int? PriceTolerance { get; }

        /// <summary>
        /// A quote change object used to validated the price in the database before closing a position. 
        /// Prices can be compared with this quote and if they are in tolerance then the position can be closed.
        /// Price tolerance using in-app ladder prices, uses the price from UI to compare with the latest in db to see if the prices have moved significantly.
        /// Neither quote, or price tolerance, then 32768 in EntryExtendedQualifer will not be returned,
        /// and server will not do validation of the price and will just use the price passed into ClosePositionRequest as the close price.
        /// Price tolerance set to 0 means that the nearest normal price will be used
        /// </summary>
        QuoteChange Quote { get; }

        /// <summary>
        /// If the user is an account operator 
        /// then they can place a trade on behalf of a client, this is the audit id in the vail.tbl_audit table
        /// </summary>
        int AuditId { get; }
    }
}

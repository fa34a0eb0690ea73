/*
 * Bundles what a request to close a position carries: market, direction, order ids, quantity, bid
 * and offer prices, trading account, quote and audit id. The constructor fixes these values, and
 * they are read back through IClosePositionRequest.
 */
namespace FenvaRex.Domain.Models
{
    using FenvaRex.Domain.ChangesNotifications;
    using FenvaRex.Domain.Enums;
    using FenvaRex.Domain.Models.Interfaces;

    public class ClosePositionRequest : IClosePositionRequest
    {
        private readonly IMarket market;
        private readonly Direction direction;
        /// <summary>
        /// The array is stored and exposed by reference, so anyone holding it can still change its
        /// entries after the request is built.
        /// </summary>
        private readonly int[] orderIds;
        private readonly decimal quantity;
        /// <summary>
        /// Bid and offer are passed in separately from the quote argument, and nothing checks that
        /// they agree with it.
        /// </summary>
        private readonly decimal bidPrice;
        private readonly decimal offerPrice;
        private readonly int tradingAccountId;
        private readonly int? priceTolerance;
        private readonly QuoteChange quote;
        private readonly int auditId;

        public ClosePositionRequest(IMarket market, Direction direction, int[] orderIds, decimal quantity, decimal bidPrice, decimal offerPrice, int tradingAccountId, QuoteChange quote, int auditId)
        {
            this.market = market;
            this.direction = direction;
            this.orderIds = orderIds;
            this.quantity = quantity;
            this.bidPrice = bidPrice;
            this.offerPrice = offerPrice;
            this.tradingAccountId = tradingAccountId;
            this.quote = quote;
            this.auditId = auditId;
        }

        public IMarket Market => market;

        public Direction Direction => direction;

        public int[] OrderIds => orderIds;

        public decimal Quantity => quantity;

        public decimal BidPrice => bidPrice;

        public decimal OfferPrice => offerPrice;

        public int TradingAccountId => tradingAccountId;

        public int? PriceTolerance => priceTolerance;

        public QuoteChange Quote => quote;

        public int AuditId => auditId;
    }
}

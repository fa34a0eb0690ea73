/*
 * Shifts a bid or offer price by the matching adjustment of a quote change, and leaves the price
 * unchanged when there is no quote.
 */
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Calculators.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Calculators
{
    public class PriceWithQuoteCalculator : IPriceWithQuoteCalculator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PriceWithQuoteCalculator()
        {
        }
    

        public decimal GetQuoteAdjustedBidPrice(decimal bid, QuoteChange quote)
        {
            // For example a bid of 1.2500 with a BidAdjust of -0.0002 gives 1.2498.
            return quote == null ? bid : bid + quote.BidAdjust;
        }

        public decimal GetQuoteAdjustedOfferPrice(decimal offer, QuoteChange quote)
        {
            return quote == null ? offer : offer + quote.OfferAdjust;
        }
    }
}

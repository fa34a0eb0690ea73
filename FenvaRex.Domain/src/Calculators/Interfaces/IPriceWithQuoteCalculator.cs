/*
 * Contract for adjusting a bid or an offer price by a quote change; the shown implementation
 * passes the price through when no quote is given.
 */
using FenvaRex.Domain.Calculators.Abstractions;
using FenvaRex.Domain.ChangesNotifications;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Calculators.Interfaces
{
    public interface IPriceWithQuoteCalculator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        decimal GetQuoteAdjustedBidPrice(decimal bid, QuoteChange quote);

        [MethodImpl(MethodImplOptions.NoInlining)]
        decimal GetQuoteAdjustedOfferPrice(decimal offer, QuoteChange quote);
    }
}

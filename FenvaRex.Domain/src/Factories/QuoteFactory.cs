/*
 * Builds a quote model directly from a quote id, its raw status codes and their translated texts,
 * with no conversion.
 */
using FenvaRex.Domain.Models;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Factories
{
    /// <summary>
    /// Turns a trade-and-order reply into a quote model. It has no constructor dependencies.
    /// </summary>
    public class QuoteFactory : IQuoteFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public QuoteFactory()
        {

        }
       
    

        public IQuote Create(int quoteId, int status, int statusReason, string statusTranslated, string statusReasonTranslated, string statusReasonDescription)
        {
            // Status and status reason stay raw integers, and all six values go to Quote in the
            // order they were received.
            return new Quote(quoteId, status, statusReason, statusTranslated, statusReasonTranslated, statusReasonDescription);
        }
    }
}

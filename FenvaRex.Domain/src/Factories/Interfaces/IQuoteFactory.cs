/*
 * Builds a quote with its status, its reason and their translated texts.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Factories.Interfaces
{
    public interface IQuoteFactory
    {
        /// <summary>
        /// status comes before statusReason here, the reverse of IOrderDetailsFactory, and both are
        /// int.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        IQuote Create(int quoteId, int status, int statusReason, string statusTranslated, string statusReasonTranslated,
            string statusReasonDescription);
    }
}

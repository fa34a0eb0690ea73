/*
 * Holds the outcome of a quote request: a positive id, raw status codes and three translated text
 * fields.
 */
namespace FenvaRex.Domain.Models
{
    using Interfaces;
    internal class Quote : IQuote
    {
        public Quote(int quoteId, int status, int statusReason, string statusTranslated, string statusReasonTranslated, string statusReasonDescription)
        {
            {
                Requires.That(quoteId > 0, nameof(quoteId), "must be greater then 0");
            }
            QuoteId = quoteId;
            Status = status;
            StatusReason = statusReason;
            StatusTranslated = statusTranslated;
            StatusReasonTranslated = statusReasonTranslated;
            StatusReasonDescription = statusReasonDescription;
        }

        public int QuoteId { get; }
        public int Status { get; }
        public int StatusReason { get; }
        /// <summary>
        /// These three string properties have public setters but private getters, so outside code
        /// can replace them but only this class can read them.
        /// </summary>
        public string StatusTranslated { set; private get; }
        public string StatusReasonTranslated { set; private get; }
        public string StatusReasonDescription { set; private get; }
    }
}

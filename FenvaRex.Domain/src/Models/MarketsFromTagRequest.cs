/*
 * Carries a list of market ids and a requested count; the ids are fixed after construction while
 * Update can replace only the count.
 */
namespace FenvaRex.Domain.Models
{
    using System.Collections.Generic;

    public class MarketsFromTagRequest : Interfaces.Features.IUpdateable<MarketsFromTagRequest>
    {
        public MarketsFromTagRequest(IList<int> marketsIds, int requestedNumber)
        {
            {
                Requires.That(marketsIds != null, nameof(marketsIds), "must not be null");
                marketsIds.ToList().ForEach(i => Requires.That(i > 0, nameof(marketsIds), "number must be greater then 0"));
                // Zero is accepted; only negative counts fail this check.
                Requires.That(requestedNumber >= 0, nameof(requestedNumber), "must be positive or 0");
            }
            RequestedNumber = requestedNumber;
            MarketsIds = marketsIds;
        }

        public int RequestedNumber { get; private set; }
        public IList<int> MarketsIds { get; }

        /// <summary>
        /// A null argument keeps the current RequestedNumber; MarketsIds is never touched by an
        /// update.
        /// </summary>
        public void Update(MarketsFromTagRequest uptoDateValue)
            => RequestedNumber = uptoDateValue?.RequestedNumber ?? RequestedNumber;
    }
}

/*
 * Places a request-for-quote order under a time limit by joining the caller's token with a timer
 * that fires at the deadline.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.OrderRequestsV2;

namespace FenvaRex.Domain.Repositories.Interfaces
{
    public static class TradeRepositoryQuoteExtensions
    {
        /// <summary>
        /// Places the request for quote, given up (cancelled) once the deadline passes.
        /// </summary>
        public static async Task<IPlaceOrderResponse> PlaceQuoteBasedOrderAsync(this ITradeRepository tradeRepository, IRfqOrderRequestV2 request, DateTime deadline,
            CancellationToken cancellationToken = default)
        {
            // The linked source cancels when either the caller's token or the timer fires, and it
            // is disposed once the awaited placement finishes.
            using var timeout = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
            // The remaining time is deadline minus local DateTime.Now, clamped at zero: a deadline
            // 30 s ahead cancels after 30 s, and a past deadline cancels at once.
            timeout.CancelAfter(TimeSpan.FromTicks(Math.Max(0, (deadline - DateTime.Now).Ticks)));
            return await tradeRepository.PlaceRfqOrderV2(request, timeout.Token);
        }
    }
}

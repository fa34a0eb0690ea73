/*
 * Holds the server's offered price and clears it, along with the screen's last-update-exception
 * flag, on request or ten seconds after a countdown starts.
 */
using System;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.Services
{
    /// <summary>
    /// The server's offer at another price than the one asked, and how long it stands.
    /// </summary>
    public partial class TradeResponseService
    {
        private static readonly TimeSpan OfferLifetime = TimeSpan.FromSeconds(10);

        public decimal? TradeResponsePrice { get; set; }

        public Task RevertToOfferAndHandleLastUpdateExceptionAsync(IOrderViewModel orderViewModel)
        {
            TradeResponsePrice = null;
            orderViewModel.HasLastUpdateException = false;
            return Task.CompletedTask;
        }

        public void StartOfferCountDown(IOrderViewModel orderViewModel)
        {
            // The captured offer lets the timer tell whether a newer offer replaced it. For
            // example, if 101.5 becomes 102 within the ten seconds, no revert happens.
            var offer = TradeResponsePrice;
            // The check and revert run on a thread-pool thread, not the caller's context.
            _ = Task.Delay(OfferLifetime).ContinueWith(_ =>
            {
                if (TradeResponsePrice == offer)
                    RevertToOfferAndHandleLastUpdateExceptionAsync(orderViewModel);
            }, TaskScheduler.Default);
        }
    }
}

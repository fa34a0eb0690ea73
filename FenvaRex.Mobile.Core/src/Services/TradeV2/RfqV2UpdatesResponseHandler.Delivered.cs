/*
 * Keeps the RFQ handler's last streamed change, the time difference and a result flag.
 * OrderV2ChangesDelivery attaches a handler to the updates service's Delivered event and returns a
 * disposable that detaches it.
 */
using System;
using System.Collections.Generic;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Mobile.Core.Services.TradeV2.Interfaces;

namespace FenvaRex.Mobile.Core.Services.TradeV2
{
    public partial class RfqV2UpdatesResponseHandler
    {
        /// <summary>
        /// The account's delivered V2 order changes, as the handler subscribes to them.
        /// </summary>
        private OrderV2ChangesDelivery Delivered => new OrderV2ChangesDelivery(_globalLSUpdatesService);

        public OrderV2Change OrderV2LSResponse { get; set; }

        public TimeSpan ActualTimeDifference { get; set; }

        /// <summary>
        /// Stays true until something sets it.
        /// </summary>
        public bool ResponseResult { get; set; } = true;
    }

    public class OrderV2ChangesDelivery
    {
        private readonly IGlobalLSUpdatesService _globalLSUpdatesService;

        public OrderV2ChangesDelivery(IGlobalLSUpdatesService globalLSUpdatesService)
        {
            _globalLSUpdatesService = globalLSUpdatesService;
        }

        /// <summary>
        /// Hands each delivery to the handler until the returned subscription is disposed.
        /// </summary>
        public IDisposable SubscribeAsync(EventHandler<IList<OrderV2Change>> handler)
        {
            _globalLSUpdatesService.Delivered += handler;
            // The lambda removes the same handler instance that was added, so disposing detaches
            // exactly this registration.
            return new Subscription(() => _globalLSUpdatesService.Delivered -= handler);
        }

        private sealed class Subscription : IDisposable
        {
            private Action _dispose;

            public Subscription(Action dispose) => _dispose = dispose;

            public void Dispose()
            {
                // The action is cleared after its first run, so a second Dispose does nothing.
                // Otherwise it would remove the handler again, taking away another registration of
                // the same handler.
                _dispose?.Invoke();
                _dispose = null;
            }
        }
    }
}

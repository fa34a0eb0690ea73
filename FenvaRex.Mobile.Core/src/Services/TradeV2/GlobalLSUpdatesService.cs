/*
 * Passes order change deliveries from the V2 orders processor on to subscribers of the Delivered
 * event. StartListening registers this instance with the processor and StopListening removes it. A
 * refresh or an account switch does both in turn. When the processor delivers, only V2 batches of
 * OrderV2Change are forwarded as a list, and enqueue and timeout notifications are accepted and
 * dropped.
 */
using System.Collections.Generic;
using FenvaRex.Domain.Adapter.Service.Interfaces;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Listeners.Interfaces;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Processors.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.Interfaces;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Services.TradeV2
{
    [SingleInstanceIoCRegistration(false)]
    public partial class GlobalLSUpdatesService : IGlobalLSUpdatesService, IDraleliaChangeListener
    {
        private readonly IOrdersV2DraleliaUpdatesListenerProcessor _ordersV2DraleliaUpdatesListenerProcessor;

        public event System.EventHandler<IList<OrderV2Change>> Delivered;

        public GlobalLSUpdatesService(IOrdersV2DraleliaUpdatesListenerProcessor ordersV2DraleliaUpdatesListenerProcessor)
        {
            _ordersV2DraleliaUpdatesListenerProcessor = ordersV2DraleliaUpdatesListenerProcessor;
        }

        public void StartListening()
        {
            _ordersV2DraleliaUpdatesListenerProcessor.AddChangesListener(this);
        }

        public void StopListening()
        {
            _ordersV2DraleliaUpdatesListenerProcessor.RemoveChangesListener(this);
        }

        public void RefreshAccountUpdates()
        {
            // Removing before adding re-registers this instance rather than stacking a second
            // registration on top of an existing one.
            StopListening();
            StartListening();
        }

        public void SwitchAccount() => RefreshAccountUpdates();

        /// <summary>
        /// Raises Delivered with the order changes of a V2 delivery; other deliveries are ignored.
        /// </summary>
        public Task DraleliaUpdatesDelivered(IDraleliaUpdatesDeliveredParams draleliaUpdatesDeliveredParams)
        {
            // The pattern also requires the element type to be OrderV2Change. Handlers run
            // synchronously before the completed task is returned.
            if (draleliaUpdatesDeliveredParams is DraleliaUpdatesDeliveredParamsV2<OrderV2Change> updates)
                Delivered?.Invoke(this, updates.CollectionChanges);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Has no effect: only completed deliveries reach subscribers.
        /// </summary>
        public void DraleliaUpdateEnqueued(string id)
        {
        }

        public void OnUndeliveredUpdateTimeout(IDraleliaUpdatesUndeliveredParameter draleliaUpdatesDeliveredParams)
        {
        }
    }
}

/*
 * Watches batches of order changes during a request for quote and turns pending order changes into
 * messenger messages. The first change seen for a transaction id goes to ProcessRfqResponse, which
 * publishes a confirmation only for Rfq changes. Every later change with that id is published as a
 * pending order action. Ids are kept in a concurrent map that the code here never clears, so the
 * first-time rule lasts for the life of this instance.
 */
using FenvaRex.Mobile.Core.Enums.TradeV2;
using Anotar.NLog;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Messenger.Messages.TradeV2;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.Interfaces;
using MvvmCross.Plugin.Messenger;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Services.TradeV2
{
    public partial class RfqV2UpdatesResponseHandler : IRfqV2UpdatesResponseHandler
    {
        private readonly IMvxMessenger _messenger;
        /// <summary>
        /// Transaction ids already seen. The value is never read; only the presence of a key
        /// matters.
        /// </summary>
        private readonly ConcurrentDictionary<Guid?, bool> _ordersDuringUpdate;
        private readonly IGlobalLSUpdatesService _globalLSUpdatesService;
        /// <summary>
        /// Set by StartListening, and cleared by StopListening or by the first Rfq confirmation.
        /// </summary>
        private bool _rfqStarted;
        private IDisposable _deliveredSubscription;

        public RfqV2UpdatesResponseHandler(
            IMvxMessenger messenger,
            IGlobalLSUpdatesService globalLSUpdatesService)
        {
            _messenger = messenger;
            _ordersDuringUpdate = new ConcurrentDictionary<Guid?, bool>();
            _globalLSUpdatesService = globalLSUpdatesService;
        }

        public void StartListening(Guid transactionId)
        {
            Subscribe();
            _globalLSUpdatesService.SubscribeAccountOrdersV2Async();
            _rfqStarted = true;
        }

        public void StopListening()
        {
            Unsubscribe();
            _rfqStarted = false;
        }

        private void Subscribe()
        {
            _deliveredSubscription = Delivered.SubscribeAsync(OnDelivered);
        }

        private void Unsubscribe()
        {
            _deliveredSubscription?.Dispose();
            _deliveredSubscription = null;
        }

        private async void OnDelivered(object sender, IList<OrderV2Change> changes)
        {
            try
            {
                foreach (OrderV2Change change in changes)
                {
                    if (change.IsPendingOrder)
                    {
                        var key = change.GetTransactionId;
                        // A change without a transaction id cannot be tracked and is passed over.
                        if (key == null)
                            continue;

                        const bool requestIsRejected = false;

                        // Example: with two pending changes for id X in one batch, the first adds
                        // X and is confirmed. The second finds X present and is published as a
                        // PendingOrderActionReceivedMessage.
                        if (_ordersDuringUpdate.TryAdd(key, true))
                        {
                            // Only the thread that adds the key gets here, so each transaction id
                            // is confirmed once.
                            ProcessRfqResponse(change, requestIsRejected);
                        }
                        else
                        {
                            _messenger.Publish(new PendingOrderActionReceivedMessage(this, TransactionTypeV2.Rfq, change, false, null, requestIsRejected));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogTo.Error(e.ToString());
            }
        }

        private void ProcessRfqResponse(
            OrderV2Change change,
            bool requestIsRejected = false)
        {
            // A first change of another type still claims the id, so no confirmation is ever
            // published for that id later.
            if (change.TransactionTypeV2 == TransactionTypeV2.Rfq)
            {
                // The flag drops as soon as an Rfq answer arrives, before the message is
                // published.
                _rfqStarted = false;

                if (requestIsRejected)
                {
                    _messenger.Publish(new ViewTradeTicketV2RfqRejectedMessage(this, change.GetTransactionId) { Change = change });
                }
                else
                {
                    _messenger.Publish(new ViewTradeTicketV2RfqConfirmedMessage(this, change.Price, change.OrderTransactionId, change.Id, change.GetTransactionId) { Change = change });
                }
            }
        }
    }
}

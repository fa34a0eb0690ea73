using Anotar.NLog;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Services.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.Snackbar;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using SOLRIRO.FenvaRex.Common;
using OrderStatus = FenvaRex.Domain.Enums.OrderStatus;

namespace FenvaRex.Mobile.Core.Services.TradeV2
{
    [SingleInstanceIoCRegistration(false)]
    public class OrdersV2GlobalResponseHandler : IOrdersV2GlobalResponseHandler
    {
        private readonly IOrderV2ChangeHandlingValidator _orderV2ChangeHandlingValidator;
        private readonly IOrdersV2SnackbarService _ordersV2SnackbarService;
        private readonly IOrderV2SessionService _orderV2SessionService;
        private readonly IGlobalLSUpdatesService _globalLSUpdatesService;

        public OrdersV2GlobalResponseHandler(
            IOrdersV2SnackbarService ordersV2SnackbarService,
            IOrderV2SessionService orderV2SessionService,
            IGlobalLSUpdatesService globalLSUpdatesService,
            IOrderV2ChangeHandlingValidator orderV2ChangeHandlingValidator)
        {
            _ordersV2SnackbarService = ordersV2SnackbarService;
            _orderV2SessionService = orderV2SessionService;
            _globalLSUpdatesService = globalLSUpdatesService;
            _orderV2ChangeHandlingValidator = orderV2ChangeHandlingValidator;
        }

        /// <summary>
        /// Subscribes to delivered changes before asking for the account order stream, so updates
        /// arriving right after the stream opens are not missed.
        /// </summary>
        public void StartListening()
        {
            Subscribe();

            _globalLSUpdatesService.StartListening();
        }

        /// <summary>
        /// Removes the local handler before stopping the shared update stream.
        /// </summary>
        public void StopListening()
        {
            Unsubscribe();

            _globalLSUpdatesService.StopListening();
        }

        private void Subscribe()
        {
            // Removed first, so starting twice still handles each change once.
            _globalLSUpdatesService.Delivered -= OnDelivered;
            _globalLSUpdatesService.Delivered += OnDelivered;
        }

        private void Unsubscribe()
        {
            // Removing a handler that is not there does nothing, so calling stop twice or before
            // start does nothing.
            _globalLSUpdatesService.Delivered -= OnDelivered;
        }

        /// <summary>
        /// Runs as async void, so the try/catch below is the only thing stopping a failure from
        /// escaping to the caller; any exception ends processing of the remaining changes and is
        /// only logged.
        /// </summary>
        private async void OnDelivered(object sender, IList<OrderV2Change> changes)
        {
            try
            {
                foreach (OrderV2Change change in changes)
                {
                    // A change of a transaction whose screen keeps a session is answered there, and a
                    // change the V2 flow does not handle is the older flow's.
                    var activeSessionType = _orderV2SessionService.GetActiveSessionType(change.TransactionId);
                    if (activeSessionType != null || !await _orderV2ChangeHandlingValidator.ShouldBeHandledByV2Flow(change))
                        continue;

                    ProcessOrder(change);
                }
            }
            catch (Exception e)
            {
                LogTo.Error(e.ToString());
            }
        }

        /// <summary>
        /// An order cancelled away from any screen's session is told in a snackbar.
        /// </summary>
        private void ProcessOrder(OrderV2Change change)
        {
            if (change.StatusId == OrderStatus.Cancelled)
                _ordersV2SnackbarService.ShowSnackbar(SnackbarKeys.OrderHasBeenCancelled, change);
        }
    }
}

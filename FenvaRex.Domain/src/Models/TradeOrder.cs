/*
 * Holds the reply to a trade instruction and lets a caller await streamed updates for the orders
 * it covers. HandleDealerApprovalOnClose records the order ids, subscribes to the processor's
 * ChangesArrived event and returns a task. The handler gathers matching updates and completes that
 * task, unless cancelling the token ends the wait first. Both endings detach the handler through
 * RemoveSubscription.
 */
using System.Threading;
using System.Linq;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Processors.Interfaces;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace FenvaRex.Domain.Models
{
    internal class TradeOrder : ITradeOrder
    {
        /// <summary>
        /// Supplies the active-orders Dralelia updates that the OrdersChange handler below
        /// listens to.
        /// </summary>
        private readonly IActiveOrdersDraleliaUpdatesListenerProcessor _activeOrdersDraleliaUpdatesListenerProcessor;
        /// <summary>
        /// These fields hold the state of the current close wait and are replaced on each call to
        /// HandleDealerApprovalOnClose. The handler reads all three, so it always works against the
        /// latest call's ids, list and task.
        /// </summary>
        private TaskCompletionSource<IList<OrdersChange>> _closePositionApproveCts;
        private IList<int> _orderIdsToClose;
        private IList<OrdersChange> _ordersResponses;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradeOrder(int status, int statusReason, int orderId, string errorMessage, IList<IOrderDetails> orders, IQuote quote, IList<IOrderAction> actions, string statusTranslated, string instructionStatusReasonTranslated, string instructionStatusReasonDescription, IActiveOrdersDraleliaUpdatesListenerProcessor activeOrdersDraleliaUpdatesListenerProcessor)
        {
            Status = status;
            StatusReason = statusReason;
            OrderId = orderId;
            ErrorMessage = errorMessage;
            Orders = orders;
            Quote = quote;
            Actions = actions;
            StatusTranslated = statusTranslated;
            InstructionStatusReasonTranslated = instructionStatusReasonTranslated;
            InstructionStatusReasonDescription = instructionStatusReasonDescription;
            _activeOrdersDraleliaUpdatesListenerProcessor = activeOrdersDraleliaUpdatesListenerProcessor;
            // IsAccepted is true only when Status equals the Accepted instruction code; any other
            // status gives false.
            IsAccepted = status == (int)InstructionStatusCode.Accepted;
            // A cancel's reply is accepted once the order is cancelled.
            IsSuccessfullyCancelled = IsAccepted;
        }

        public int Status { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public int StatusReason { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public int OrderId { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public string ErrorMessage { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public IList<IOrderDetails> Orders { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public IQuote Quote { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public IList<IOrderAction> Actions { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public string StatusTranslated { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public string InstructionStatusReasonTranslated { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public string InstructionStatusReasonDescription { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public bool IsOpen { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public bool IsAccepted { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public bool IsSuccessfullyClosed { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public bool IsSuccessfullyCancelled { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        private bool IsDMASuccessfullyClosed { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OrdersSubscriptionOnValueChanged(object sender, OrdersChange e)
        {
            // Updates for orders outside this close are ignored. For example, when closing orders
            // 11 and 12, an update for 30 is dropped, one for 11 is stored, and the task completes
            // when the second stored update arrives.
            if (!_orderIdsToClose.Contains(e.OrderId))
                return;
            _ordersResponses.Add(e);
            // Done once every order of the close has had its update.
            if (_ordersResponses.Count >= _orderIdsToClose.Count)
            {
                // Unsubscribing before completing stops further updates being added to the list
                // handed to the awaiting code.
                RemoveSubscription();
                _closePositionApproveCts.TrySetResult(_ordersResponses);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RemoveSubscription()
        {
            _activeOrdersDraleliaUpdatesListenerProcessor.ChangesArrived -= OrdersSubscriptionOnValueChanged;
        }
    

        /// <summary>
        /// Waits for the streamed order update of each order of a close that went to the dealer.
        /// </summary>
        public Task<IList<OrdersChange>> HandleDealerApprovalOnClose(CancellationToken ct)
        {
            // The ids are copied into a new list at call time, so later changes to Orders do not
            // alter which updates are awaited. If Orders is empty, no update can match, and the
            // task ends only through cancellation.
            _orderIdsToClose = Orders.Select(order => order.OrderId).ToList();
            _ordersResponses = new List<OrdersChange>();
            // RunContinuationsAsynchronously keeps the awaiting code from running inline inside
            // the event raise that calls TrySetResult.
            _closePositionApproveCts = new TaskCompletionSource<IList<OrdersChange>>(TaskCreationOptions.RunContinuationsAsynchronously);
            // Cancelling the token detaches the handler and cancels the task. TrySetCanceled does
            // nothing if the updates already completed it.
            ct.Register(() =>
            {
                RemoveSubscription();
                _closePositionApproveCts.TrySetCanceled();
            });
            // Subscribing last means every field the handler reads is set before the first update
            // can reach it.
            _activeOrdersDraleliaUpdatesListenerProcessor.ChangesArrived += OrdersSubscriptionOnValueChanged;
            return _closePositionApproveCts.Task;
        }
    }
}

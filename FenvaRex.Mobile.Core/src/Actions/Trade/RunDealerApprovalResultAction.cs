/*
 * Waits for dealer approval of one order. It listens for order changes from the processor and
 * completes with the first change that contains the given order id, or with null after one minute.
 * The order id and the pending completion source are instance fields, so an instance tracks one
 * wait at a time, and the handler is detached once the wait ends.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Processors.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Trade.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Trade
{
    public partial class RunDealerApprovalResultAction : GuardedResultAction<int, OrdersChange>, IRunDealerApprovalResultAction
    {
        private readonly IActiveOrdersDraleliaUpdatesListenerProcessor _activeOrdersDraleliaUpdatesListenerProcessor;

        private TaskCompletionSource<OrdersChange> _tradeApproveTaskSource;
        private int _orderId;

        public RunDealerApprovalResultAction(IActiveOrdersDraleliaUpdatesListenerProcessor activeOrdersDraleliaUpdatesListenerProcessor)
        {
            _activeOrdersDraleliaUpdatesListenerProcessor = activeOrdersDraleliaUpdatesListenerProcessor ?? throw new ArgumentNullException(nameof(activeOrdersDraleliaUpdatesListenerProcessor));
        }

        private void OrdersSubscriptionOnValueChanged(object sender, OrdersChange e)
        {
            // The whole change is returned, not just the matching order; TrySetResult lets later
            // matches or the timeout pass quietly once the task is done.
            foreach (var order in e.Orders)
            {
                if (order.OrderId == _orderId)
                {
                    _tradeApproveTaskSource?.TrySetResult(e);
                }
            }
        }

        protected override async Task<OrdersChange> Execute(int parameter, CancellationToken cancellationToken = default)
        {
            _orderId = parameter;

            _activeOrdersDraleliaUpdatesListenerProcessor.ChangesArrived += OrdersSubscriptionOnValueChanged;

            // 60000 milliseconds, the unit that the int constructor of CancellationTokenSource
            // takes.
            const int oneMinute = 1 * 60 * 1000;
            
            var cancellationTokenSource = new CancellationTokenSource(oneMinute);
            
            // When the minute elapses, the subscription is removed and the wait ends with no change,
            // which the caller reads as a failed approval.
            cancellationTokenSource.Token.Register(() =>
            {
                RemoveSubscription();
                _tradeApproveTaskSource?.TrySetResult(null);
            });

            _tradeApproveTaskSource = new TaskCompletionSource<OrdersChange>();

            var result = await _tradeApproveTaskSource.Task;
            
            // After a timeout this unsubscribes a second time, which does nothing because removing
            // a handler that is no longer attached is ignored.
            RemoveSubscription();

            return result;
        }

        private void RemoveSubscription()
        {
            _activeOrdersDraleliaUpdatesListenerProcessor.ChangesArrived -= OrdersSubscriptionOnValueChanged;
        }
    }
}

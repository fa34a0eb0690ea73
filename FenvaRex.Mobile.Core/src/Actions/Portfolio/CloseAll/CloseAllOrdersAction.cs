/*
 * Cancels the portfolio items that are orders, one at a time through the single-order cancel
 * action, then reports one overall result. Execute first publishes the close-all's
 * running-operation notice from the shared base. It then keeps only the order items, awaits each
 * cancel in turn with the same token, and folds the outcomes into one flag that picks the success
 * or error snackbar text. The dialog service and main-thread dispatcher go to the base, which
 * rejects null for either.
 */
#region using

using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Domain.Processors.Interfaces;
using FenvaRex.Mobile.Core.Actions.Orders.Interfaces;
using FenvaRex.Mobile.Core.Actions.Portfolio.CloseAll.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.Resources;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Libs.Miscellaneous.Extensions;
using MvvmCross.Base;

#endregion

namespace FenvaRex.Mobile.Core.Actions.Portfolio.CloseAll
{
    /// <summary>
    /// Cancels every active order, using the single-order cancel action, the active-order pools and
    /// processors, and the orders history pool.
    /// </summary>
    public class CloseAllOrdersAction : CloseAllTradesActionBase, ICloseAllOrdersAction
    {
        private readonly ICancelOrderAction _cancelOrderAction;
        private readonly IActiveOrdersDraleliaUpdatesListenerProcessor _activeOrdersProcessor;
        private readonly IActiveDMAOrdersDraleliaUpdatesListenerProcessor _activeDMAOrdersProcessor;
        private readonly IActiveOrdersPool _activeOrdersPool;
        private readonly IOrdersHistoryPool _ordersHistoryPool;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CloseAllOrdersAction(
            IDialogService dialogService,
            IMvxMainThreadAsyncDispatcher mainThreadAsyncDispatcher,
            ICancelOrderAction cancelOrderAction,
            IActiveOrdersDraleliaUpdatesListenerProcessor activeOrdersProcessor,
            IActiveDMAOrdersDraleliaUpdatesListenerProcessor activeDMAOrdersProcessor,
            IActiveOrdersPool activeOrdersPool,
            IOrdersHistoryPool ordersHistoryPool)
            : base(dialogService, mainThreadAsyncDispatcher)
        {
            _cancelOrderAction = cancelOrderAction;
            _activeOrdersProcessor = activeOrdersProcessor;
            _activeDMAOrdersProcessor = activeDMAOrdersProcessor;
            _activeOrdersPool = activeOrdersPool;
            _ordersHistoryPool = ordersHistoryPool;
        }

        /// <summary>
        /// Cancels the given orders one after another through the single-order cancel action.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override async Task Execute(IEnumerable<IPOBase> parameter, CancellationToken cancellationToken = default)
        {
            // The notice is published before any cancel starts, so it covers the whole loop.
            StartLongRunningAsyncOperation();
            var allCancelled = true;
            // Items that are not orders are skipped, and ToList copies the matches before the
            // first await. With no orders the loop never runs, the flag stays true and the success
            // text is shown.
            foreach (var order in parameter.OfType<IOrderPO>().ToList())
            {
                // A null result counts as a failure, just like a false flag. A failure does not
                // stop the loop, so later orders are still tried. For three orders returning true,
                // null and true, the flag goes true, false, false.
                allCancelled &= (await _cancelOrderAction.ExecuteGuarded(order.Order, cancellationToken))?.IsSuccessfullyCancelled == true;
            }

            ShowResultSnackbar(allCancelled ? "AllOrdersWereDeletedSuccessfully" : "OrderCancellationError");
        }

        /// <summary>
        /// Override with an empty body, so the source the action was attached from adds no
        /// behaviour here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnActionSourceAttached(ActionSource actionSource)
        {
        }
    }
}

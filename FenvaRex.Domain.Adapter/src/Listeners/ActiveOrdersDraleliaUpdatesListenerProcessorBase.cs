/*
 * Fills in the order-specific hooks of the Dralelia updates listener processor for generic
 * subclasses. A subclass only says how to read a trading account id from a change. The base builds
 * the delivered and undelivered report parameters from that, and its initialize, clear and refresh
 * steps complete without doing anything.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Domain.Adapter.Models;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Interfaces.ChangesNotifications;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Subscriptions.Base;
using FenvaRex.Domain.Processors.Interfaces;
using FenvaRex.Domain.Services.Interfaces;

namespace FenvaRex.Domain.Adapter.Listeners
{
    /// <summary>
    /// Shared base of the active (regular and DMA) order processors: a delivered batch is reported
    /// for the trading accounts of its changes, and both are reported for the orders page.
    /// </summary>
    public abstract class ActiveOrdersDraleliaUpdatesListenerProcessorBase<TSubscription, TChange> :
        DraleliaUpdatesListenerProcessor<TSubscription, TChange>
        where TSubscription : ISubscription<TSubscription, TChange> where TChange : IOriginAware
    {
        protected ActiveOrdersDraleliaUpdatesListenerProcessorBase(ITimeSpanProvider timeSpanProvider, IDraleliaUndeliveredUpdatesHandler draleliaUndeliveredUpdatesHandler, ITaskFactory taskFactory)
            : base(timeSpanProvider, draleliaUndeliveredUpdatesHandler, taskFactory)
        {
        }

        /// <summary>
        /// Supplies the account id that a delivered batch is reported under; it is called once for
        /// each change in the batch.
        /// </summary>
        protected abstract int GetTradingAccountId(TChange change);

        protected override IDraleliaUpdatesDeliveredParams GetDraleliaUpdatesDeliveredParameter(List<TChange> changes)
        {
            // Duplicate ids collapse: changes on accounts 7, 7 and 9 give the ids 7 and 9, and an
            // empty batch gives an empty list.
            return new DraleliaUpdatesDeliveredParamsV1(changes.Select(GetTradingAccountId).Distinct().ToList(), DraleliaUpdateAffectedPages.Orders);
        }

        protected override IDraleliaUpdatesUndeliveredParameter GetDraleliaUpdatesUndeliveredParameter(IDraleliaUndeliveredOrderData parameter)
        {
            // Only V1 undelivered data carries an account id. Any other data, null included, falls
            // to the V2 parameter, which names only the page.
            return parameter is DraleliaUndeliveredOrderV1Data orderV1Data
                ? new DraleliaUpdatesUndeliveredParameterV1(orderV1Data.TradingAccountId, DraleliaUpdateAffectedPages.Orders)
                : new DraleliaUpdatesUndeliveredParameterV2(DraleliaUpdateAffectedPages.Orders);
        }

        /// <summary>
        /// The three lifecycle hooks finish at once, so this base keeps no state to set up, clear
        /// or reload.
        /// </summary>
        protected override Task InitializeSafe()
        {
            return Task.CompletedTask;
        }

        protected override Task ClearSafe()
        {
            return Task.CompletedTask;
        }

        protected override Task RefreshSafe()
        {
            return Task.CompletedTask;
        }
    }
}

/*
 * Execute part of UpdateOrderAction: a guarded run hands the edit-order view model to
 * PerformAction and returns the trade order it yields.
 */
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Options.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Transactions
{
    public partial class UpdateOrderAction
    {
        /// <summary>
        /// The component the action was started from.
        /// </summary>
        private string ActionOrigin { get; set; }

        /// <summary>
        /// The task from PerformAction is returned as is, so its result or its failure reaches the
        /// caller unchanged.
        /// </summary>
        protected override Task<ITradeOrder> Execute(IEditOrderViewModel parameter, CancellationToken cancellationToken = default) =>
            PerformAction(parameter);
    }
}

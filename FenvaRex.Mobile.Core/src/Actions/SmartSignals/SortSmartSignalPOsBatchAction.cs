/*
 * Reorders the signals screen's current batch. The screen's OrderBy type chooses descending order
 * for NewestFirst and ascending order for any other type. The integer parameter chooses the key: 0
 * for creation time, 1 for probability, 2 for risk-reward ratio, 3 for profit margin, and any
 * other value for risk margin. The sorted copy replaces SignalPOsBatch on the screen. The method
 * completes synchronously and returns a completed task.
 */
using FenvaRex.Domain.Models.SmartSignals.Enum;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.SmartSignals.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.SmartSignals
{
    public class SortSmartSignalPOsBatchAction : GuardedDataContextAction<ISmartSignalsViewModel, int>, ISortSmartSignalPOsBatchAction
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SortSmartSignalPOsBatchAction()
        {
        }

        /// <summary>
        /// The context the sort runs in: this action, whose data context is the signals screen.
        /// </summary>
        private SortSmartSignalPOsBatchAction ActionContext => this;

        protected override Task Execute(int parameter, CancellationToken cancellationToken = default) =>
            ExecuteInternalAsync(parameter, cancellationToken);

        private Task ExecuteInternalAsync(int parameter, CancellationToken cancellationToken)
        {
            // A null SignalPOsBatch makes either branch throw ArgumentNullException from the LINQ
            // sort.
            if (ActionContext.DataContext.OrderBy.OrderByType == OrderByType.NewestFirst)
            {
                // LINQ sorting is stable, so signals with equal keys keep their current relative
                // order. ToArray creates a new array, so code still holding the old array keeps
                // the old order.
                ActionContext.DataContext.SignalPOsBatch = parameter switch 
                {
                    0 => ActionContext.DataContext.SignalPOsBatch.OrderByDescending(sa => sa.CreatedOn).ToArray(),
                     1 => ActionContext.DataContext.SignalPOsBatch.OrderByDescending(sa => sa.ProbabilityPercentageValue).ToArray(),
                     2 => ActionContext.DataContext.SignalPOsBatch.OrderByDescending(sa => sa.RiskRewardRatioValue).ToArray(),
                     3 => ActionContext.DataContext.SignalPOsBatch.OrderByDescending(sa => sa.ProfitMarginValue).ToArray(),
                     _ => ActionContext.DataContext.SignalPOsBatch.OrderByDescending(sa => sa.RiskMarginValue).ToArray()
                };
            }
            else //oldest
            {
                // This ascending branch uses the same key per parameter value as the descending
                // one. Example: parameter 7 sorts by risk margin, smallest first.
                ActionContext.DataContext.SignalPOsBatch = parameter switch 
                {
                    0 => ActionContext.DataContext.SignalPOsBatch.OrderBy(sa => sa.CreatedOn).ToArray(),
                    1 => ActionContext.DataContext.SignalPOsBatch.OrderBy(sa => sa.ProbabilityPercentageValue).ToArray(),
                    2 => ActionContext.DataContext.SignalPOsBatch.OrderBy(sa => sa.RiskRewardRatioValue).ToArray(),
                    3 => ActionContext.DataContext.SignalPOsBatch.OrderBy(sa => sa.ProfitMarginValue).ToArray(),
                    _ => ActionContext.DataContext.SignalPOsBatch.OrderBy(sa => sa.RiskMarginValue).ToArray()
                };
            }

            return Task.CompletedTask;
        }
    }
}

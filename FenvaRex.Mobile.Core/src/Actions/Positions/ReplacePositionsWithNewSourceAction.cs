/*
 * Rebuilds the positions view model's open items from a given list of netted aggregate rows,
 * showing each aggregate followed by its expanded positions. The switch action in this document
 * calls it when the netted view is turned on.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;

using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.Actions.Positions.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Attributes;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Portfolio.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Positions
{
    public class
        ReplacePositionsWithNewSourceAction : GuardedDataContextAction
                                                  <IPositionsViewModel, IList<IPositionsAggregatePO>>,
                                              IReplacePositionsWithNewSourceAction
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReplacePositionsWithNewSourceAction()
        {
        }

        /// <summary>
        /// Shows each netted row followed by those of its positions that are expanded.
        /// </summary>
        protected override Task Execute(IList<IPositionsAggregatePO> parameter, CancellationToken cancellationToken = default)
        {
            // Order is kept as given: aggregates A (a1 expanded, a2 not) and B (b1 expanded) give
            // A, a1, B, b1. Collapsed positions are left out, and an empty parameter gives an
            // empty list.
            DataContext.OpenItems.ReplaceWith(parameter
                .SelectMany(aggregate => new IPOBase[] { aggregate }.Concat(aggregate.Positions.Where(p => p.IsExpanded)))
                .ToList());
            return Task.CompletedTask;
        }
    }
}

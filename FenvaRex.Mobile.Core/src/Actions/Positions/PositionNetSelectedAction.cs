/*
 * Expands or collapses a position aggregate row in the view model's open items list. Selecting a
 * row either inserts its positions directly below it or removes them, then sets each position's
 * IsExpanded flag to match.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Positions.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Portfolio.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Positions
{
    public class PositionNetSelectedAction : GuardedDataContextAction<IPositionsViewModel, IPositionsAggregatePO>, IPositionNetSelectedAction
    {
        /// <summary>
        /// A collapsed row shows its positions under it; an expanded row hides them again.
        /// </summary>
        protected override Task Execute(IPositionsAggregatePO parameter, CancellationToken cancellationToken = default)
        {
            var positions = parameter.Positions.ToList();
            // Expansion is chosen when no child is expanded; if any child is, the row collapses.
            var isExpanded = !positions.Any(p => p.IsExpanded);
            var items = DataContext.OpenItems;

            // Children go right after the parent row: a parent at index 4 with 3 positions fills
            // indices 5, 6 and 7.
            if (isExpanded)
                items.Insert(Enumerable.Range(items.IndexOf(parameter) + 1, positions.Count).ToArray(), positions.ToArray());
            else
                positions.ForEach(p => items.Remove(p));

            // The flags are set after the list changes, so the next selection reads the new state.
            SetExpanded(positions, isExpanded);
            return Task.CompletedTask;
        }

        private static void SetExpanded(List<IPositionPO> positions, bool isExpanded)
        {
            positions.ForEach((x) => x.IsExpanded = isExpanded);
        }
    }
}

/*
 * Picks which part of a list of knockout levels a screen shows, and keeps each level's selected
 * flag in line with that choice. LoadContinuationPortionAsync returns the levels that follow the
 * selected one. LoadPortionGreaterThanAsync returns the levels from the start up past the level
 * whose formatted value equals a price, and selects that level. When the wanted level is not
 * found, both methods call DeselectIfNeeded. Every result is a new list, built synchronously and
 * wrapped in a completed task.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.ActionsParameters;
using FenvaRex.Mobile.Core.Actions.Trade;
using FenvaRex.Mobile.Core.PresentationObjects.Knockouts.Interfaces;

namespace FenvaRex.Mobile.Core.Services
{
    public partial class PaginationService
    {
        public Task<IEnumerable<IKnockoutLevelPO>> LoadContinuationPortionAsync(IList<IKnockoutLevelPO> levels, IKnockoutLevelPO selectedLevel,
            int visibleItemsOffset, AbsentSelectedLevelManageStrategy absentSelectedLevelManageStrategy, int initialyVisibleItemsCount)
        {
            // A null or unlisted selection gives -1, so Skip(0) starts at the first level. For
            // example, selection at index 2 with offset 3 and initial count 5 skips 3 and takes 8.
            var selectedIndex = selectedLevel == null ? -1 : levels.IndexOf(selectedLevel);
            if (selectedIndex < 0)
            {
                DeselectIfNeeded(levels, absentSelectedLevelManageStrategy);
            }

            return Task.FromResult<IEnumerable<IKnockoutLevelPO>>(levels
                .Skip(selectedIndex + 1)
                .Take(initialyVisibleItemsCount + visibleItemsOffset)
                .ToList());
        }

        public Task<IEnumerable<IKnockoutLevelPO>> LoadPortionGreaterThanAsync(KnockoutLevelsWithOffsetFromLastOneParam parameter)
        {
            var levels = parameter.Levels;
            var lastIndex = -1;
            // Without a price the loop never runs and lastIndex stays -1. With a price, the first
            // matching level wins.
            for (var i = 0; parameter.PriceLevel.HasValue && i < levels.Count; i++)
            {
                if (levels[i].FormattedValue?.Value == parameter.PriceLevel.Value)
                {
                    lastIndex = i;
                    break;
                }
            }

            if (lastIndex < 0)
            {
                DeselectIfNeeded(levels, parameter.AbsentSelectedLevelManageStrategy);
                return Task.FromResult<IEnumerable<IKnockoutLevelPO>>(levels.Take(parameter.InitialyVisibleItemsCount).ToList());
            }

            // Exactly the matched level ends up selected, and every other flag is cleared.
            for (var i = 0; i < levels.Count; i++)
            {
                levels[i].IsSelected = i == lastIndex;
            }

            // With lastIndex 4, offset 2 and initial count 5, Max(7, 5) takes levels 0 to 6. With
            // lastIndex 0 and offset 1, Max(2, 5) still shows 5.
            var count = System.Math.Max(lastIndex + 1 + parameter.VisibleItemsOffset, parameter.InitialyVisibleItemsCount);
            return Task.FromResult<IEnumerable<IKnockoutLevelPO>>(levels.Take(count).ToList());
        }

        private static void DeselectIfNeeded(IList<IKnockoutLevelPO> levels, AbsentSelectedLevelManageStrategy absentSelectedLevelManageStrategy)
        {
            // Any other strategy leaves the existing flags untouched.
            if (absentSelectedLevelManageStrategy != AbsentSelectedLevelManageStrategy.DeselectAnyItem)
            {
                return;
            }

            foreach (var level in levels)
            {
                level.IsSelected = false;
            }
        }
    }
}

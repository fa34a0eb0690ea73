using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.PresentationObjects.Knockouts.Interfaces;

namespace FenvaRex.Mobile.Core.Interfaces
{
    public static class KnockoutLevelsListHolderExtensions
    {
        /// <summary>
        /// Puts the levels in the holder's list and selects the given item; with none (or one not in
        /// the list) and selectDefaultValue, the initial level on the market's side of the price (below it
        /// for a bull market, above it for a bear one), else the first. Returns the selected item and the list.
        /// </summary>
        public static Task<(IKnockoutLevelPO selectedItem, IList<IKnockoutLevelPO> levels)> InitializeKnockoutLevelListAndSelectItemAsync(
            this IKnockoutLevelsListHolder holder, IList<IKnockoutLevelPO> levels, IKnockoutLevelPO item, bool selectDefaultValue)
        {
            if (!ReferenceEquals(holder.KnockoutLevels, levels))
            {
                holder.KnockoutLevels = new CiObservableCollection<IKnockoutLevelPO>(levels);
            }

            var initialLevels = levels.Where(level => level.IsInitialLevel);
            var selected = item != null && levels.Contains(item)
                ? item
                : selectDefaultValue
                    ? (holder.MarketPO?.Market?.GetKnockoutMarketType() == KnockoutMarketType.MarketBearType ? initialLevels.LastOrDefault() : initialLevels.FirstOrDefault())
                        ?? levels.FirstOrDefault()
                    : null;

            foreach (var level in levels)
            {
                level.IsSelected = ReferenceEquals(level, selected);
            }

            holder.SelectedKnockoutLevel = selected;
            return Task.FromResult<(IKnockoutLevelPO, IList<IKnockoutLevelPO>)>((selected, holder.KnockoutLevels));
        }
    }
}

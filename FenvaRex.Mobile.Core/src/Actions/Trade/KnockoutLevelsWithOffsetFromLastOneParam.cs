using System.Collections.Generic;
using FenvaRex.Mobile.Core.Actions.ActionsParameters;
using FenvaRex.Mobile.Core.PresentationObjects.Knockouts.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Trade
{
    /// <summary>
    /// A page of knockout levels from the top of the list to the one at PriceLevel, with
    /// VisibleItemsOffset levels shown past it.
    /// </summary>
    public class KnockoutLevelsWithOffsetFromLastOneParam
    {
        public KnockoutLevelsWithOffsetFromLastOneParam(IList<IKnockoutLevelPO> levels, decimal? priceLevel,
            AbsentSelectedLevelManageStrategy absentSelectedLevelManageStrategy, int initialyVisibleItemsCount, int visibleItemsOffset)
        {
            Levels = levels;
            PriceLevel = priceLevel;
            AbsentSelectedLevelManageStrategy = absentSelectedLevelManageStrategy;
            InitialyVisibleItemsCount = initialyVisibleItemsCount;
            VisibleItemsOffset = visibleItemsOffset;
        }

        public IList<IKnockoutLevelPO> Levels { get; }

        public decimal? PriceLevel { get; }

        public AbsentSelectedLevelManageStrategy AbsentSelectedLevelManageStrategy { get; }

        public int InitialyVisibleItemsCount { get; }

        public int VisibleItemsOffset { get; }
    }
}

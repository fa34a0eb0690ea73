using System.Collections.Generic;
using FenvaRex.Mobile.Core.PresentationObjects.Knockouts.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;

namespace FenvaRex.Mobile.Core.Actions.ActionsParameters.Interfaces
{
    /// <summary>
    /// What LoadNextKnockoutLevelsAction pages through: the market's levels and where the next page starts.
    /// </summary>
    public interface ILoadNextKnockoutLevelsActionParam
    {
        IMarketPO Market { get; }

        IList<IKnockoutLevelPO> Levels { get; }

        /// <summary>
        /// The level a continuation page follows.
        /// </summary>
        IKnockoutLevelPO SelectedLevel { get; }

        /// <summary>
        /// The level value a page from the top runs to (and selects when it is found).
        /// </summary>
        decimal? StartingPriceLevel { get; }

        /// <summary>
        /// True: the page continues below the selected level; false: it runs from the top to StartingPriceLevel.
        /// </summary>
        bool StartFromTheBottom { get; }

        AbsentSelectedLevelManageStrategy AbsentSelectedLevelManageStrategy { get; }

        int InitialyVisibleItemsCount { get; }
    }
}

/*
 * Holds the inputs for loading the next page of knockout levels, fixed at construction and read
 * back through the properties. The short constructor pages below the selected level with no
 * starting price, and keeps the selection when the level is absent.
 */
using System.Collections.Generic;
using FenvaRex.Mobile.Core.PresentationObjects.Knockouts.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;

namespace FenvaRex.Mobile.Core.Actions.ActionsParameters
{
    public partial class LoadNextKnockoutLevelsActionParam
    {
        /// <summary>
        /// The levels shown on a page when the list opens.
        /// </summary>
        public const int DefaultVisibleItemsCount = 5;

        /// <summary>
        /// The selected level is stored as given, and null is not checked.
        /// </summary>
        private readonly IKnockoutLevelPO _selectedLevel;
        private readonly decimal? _startingPriceLevel;
        private readonly bool _startFromTheBottom;
        private readonly AbsentSelectedLevelManageStrategy _absentSelectedLevelManageStrategy;

        /// <summary>
        /// The page below the selected level.
        /// </summary>
        public LoadNextKnockoutLevelsActionParam(IMarketPO market, IList<IKnockoutLevelPO> levels, IKnockoutLevelPO selectedLevel)
            : this(market, levels, selectedLevel, null, false, true)
        {
        }

        /// <summary>
        /// deselectAnyItemIfNotFound maps to the strategy: true gives DeselectAnyItem and false
        /// gives KeepSelection. The short constructor passes null, false and true, so it keeps the
        /// selection and starts from the bottom.
        /// </summary>
        public LoadNextKnockoutLevelsActionParam(IMarketPO market, IList<IKnockoutLevelPO> levels, IKnockoutLevelPO selectedLevel,
            decimal? startingPriceLevel, bool deselectAnyItemIfNotFound, bool startFromTheBottom)
        {
            _marketPO = market;
            _knockoutLevels = levels;
            _selectedLevel = selectedLevel;
            // The starting price may be null, as the short constructor passes it.
            _startingPriceLevel = startingPriceLevel;
            _absentSelectedLevelManageStrategy = deselectAnyItemIfNotFound
                ? AbsentSelectedLevelManageStrategy.DeselectAnyItem
                : AbsentSelectedLevelManageStrategy.KeepSelection;
            _startFromTheBottom = startFromTheBottom;
        }

        public IMarketPO Market => _marketPO;

        public IList<IKnockoutLevelPO> Levels => _knockoutLevels;

        public IKnockoutLevelPO SelectedLevel => _selectedLevel;

        public decimal? StartingPriceLevel => _startingPriceLevel;

        public bool StartFromTheBottom => _startFromTheBottom;

        public AbsentSelectedLevelManageStrategy AbsentSelectedLevelManageStrategy => _absentSelectedLevelManageStrategy;

        /// <summary>
        /// Always DefaultVisibleItemsCount (5), and no constructor changes it.
        /// </summary>
        public int InitialyVisibleItemsCount => DefaultVisibleItemsCount;
    }
}

/*
 * Carries three things to a knockout levels screen: the chosen knockout level, the market it
 * belongs to and the full list of levels. All three are stored as given with no null check. The
 * list is kept as the same reference, so later changes the caller makes to it show through here.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Knockouts.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;

namespace FenvaRex.Mobile.Core.NavigationParams
{
    public class KnockoutLevelsViewModelParams : IKnockoutLevelsViewModelParams
    {
        private readonly IKnockoutLevelPO _selectedKnockoutLevel;
        private readonly IMarketPO _marketPO;
        private readonly IList<IKnockoutLevelPO> _knockoutLevels;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public KnockoutLevelsViewModelParams(IKnockoutLevelPO selectedKnockoutLevel, IMarketPO marketPO, IList<IKnockoutLevelPO> knockoutLevels)
        {
            _selectedKnockoutLevel = selectedKnockoutLevel;
            _marketPO              = marketPO;
            _knockoutLevels        = knockoutLevels;
        }

        public IKnockoutLevelPO SelectedKnockoutLevel { [MethodImpl(MethodImplOptions.NoInlining)] get => _selectedKnockoutLevel; }

        public IMarketPO MarketPO { [MethodImpl(MethodImplOptions.NoInlining)] get => _marketPO; }

        public IList<IKnockoutLevelPO> KnockoutLevels { [MethodImpl(MethodImplOptions.NoInlining)] get => _knockoutLevels; }

        /// <summary>
        /// Returns the same field as SelectedKnockoutLevel, so the two properties always agree.
        /// </summary>
        public IKnockoutLevelPO KnockoutLevel { [MethodImpl(MethodImplOptions.NoInlining)] get => _selectedKnockoutLevel; }
    }
}

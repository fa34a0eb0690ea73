/*
 * Declares an object holding a knockout-level list as an ICiObservableCollection, the selected
 * level and the market presentation object, all three read-write. IKnockoutLevelsViewModelParams
 * has the same three members, but read-only and with a plain IList.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Knockouts.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;

namespace FenvaRex.Mobile.Core.Interfaces
{
    public interface IKnockoutLevelsListHolder
    {
        ICiObservableCollection<IKnockoutLevelPO> KnockoutLevels
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
        
        /// <summary>
        /// Set separately from the list, so nothing here ties the selected level to an item of
        /// KnockoutLevels.
        /// </summary>
        IKnockoutLevelPO SelectedKnockoutLevel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        IMarketPO MarketPO
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
    }
}

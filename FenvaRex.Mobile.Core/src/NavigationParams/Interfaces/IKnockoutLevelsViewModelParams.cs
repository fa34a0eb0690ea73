/*
 * Declares read-only navigation parameters for the knockout-levels screen: the levels, the
 * selected level, the market presentation object and the level the list opens on. They mirror
 * IKnockoutLevelsListHolder's members, but without setters and with a plain IList instead of an
 * observable collection.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.PresentationObjects.Knockouts.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;

namespace FenvaRex.Mobile.Core.NavigationParams.Interfaces
{
    public interface IKnockoutLevelsViewModelParams
    {
        IList<IKnockoutLevelPO> KnockoutLevels
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        
        IKnockoutLevelPO SelectedKnockoutLevel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        IMarketPO MarketPO
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// The level the list opens on: the selected one.
        /// </summary>
        IKnockoutLevelPO KnockoutLevel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
    }
}

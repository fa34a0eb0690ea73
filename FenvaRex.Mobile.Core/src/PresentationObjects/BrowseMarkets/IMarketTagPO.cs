/*
 * A market tag that forms a tree: each tag lists its child tags in Children. It has an id, a name,
 * an optional weighting, an automation id, and a localization provider.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Localization.Interfaces;

namespace FenvaRex.Mobile.Core.PresentationObjects.BrowseMarkets
{
    public interface IMarketTagPO
    {
        int MarketTagId { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        string Name { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Nullable, so a tag can have no weighting.
        /// </summary>
        int? Weighting { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        ILocalizationProvider LocalizationProvider { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        string AutomationId { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        IList<IMarketTagPO> Children { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}

/*
 * Wraps a domain market tag and its whole subtree as presentation objects for the browse-markets
 * screen. The constructor copies the tag's id, name and optional weighting into read-only fields,
 * then builds one MarketTagPO per child, recursing down every level. The tree is built once up
 * front and is only read afterwards through the getters.
 */
namespace FenvaRex.Mobile.Core.PresentationObjects.BrowseMarkets
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using FenvaRex.Domain.Models.Interfaces;
    using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
    using MapsterMapper;

    public class MarketTagPO
        : POBase
        , IMarketTagPO
    {
        private readonly int marketTagId;
        private readonly string name;
        /// <summary>
        /// Nullable and copied as-is, so a tag with no weighting reports null rather than zero.
        /// </summary>
        private readonly int? weighting;

        private readonly IList<IMarketTagPO> children;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MarketTagPO(IMarketTag marketTag, IMapper mapper)
        {
            marketTagId = marketTag.MarketTagId;
            name = marketTag.Name;
            weighting = marketTag.Weighting;
            // A null Children list stays null here instead of becoming an empty list, so callers
            // must check for null. Otherwise ToList gives a new list owned by this object, and the
            // mapper is only handed on to the child constructors.
            children = marketTag.Children?.Select(child => (IMarketTagPO)new MarketTagPO(child, mapper)).ToList();
        }

        public int MarketTagId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => marketTagId;
        }

        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => name;
        }

        public int? Weighting
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => weighting;
        }

        public IList<IMarketTagPO> Children
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => children;
        }
    }
}

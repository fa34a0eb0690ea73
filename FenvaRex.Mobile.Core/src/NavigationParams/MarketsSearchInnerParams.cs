/*
 * Carries the market tag that an inner market search screen starts from; the tag goes through
 * ThrowIfNull once when the object is built and is read-only after that.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.BrowseMarkets;
using FenvaRex.Mobile.Shared.Libs.ExtensionMethods;

namespace FenvaRex.Mobile.Core.NavigationParams
{
    public class MarketsSearchInnerParams : IMarketsSearchInnerParams
    {
        private readonly IMarketTagPO _marketTag;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MarketsSearchInnerParams(IMarketTagPO marketTag) => _marketTag = marketTag.ThrowIfNull(nameof(marketTag));

        public IMarketTagPO MarketTag { [MethodImpl(MethodImplOptions.NoInlining)] get => _marketTag; }
    }
}

/*
 * Declares navigation parameters for an inner markets search, carrying one market tag presentation
 * object.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.PresentationObjects.BrowseMarkets;

namespace FenvaRex.Mobile.Core.NavigationParams.Interfaces
{
    public interface IMarketsSearchInnerParams
    {
        IMarketTagPO MarketTag
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
    }
}

using FenvaRex.Mobile.Core.PresentationObjects.BrowseMarkets;

namespace FenvaRex.Mobile.Core.PresentationObjects.Tag.Interfaces
{
    /// <summary>
    /// A market tag that can be marked as the chosen one before its markets are opened.
    /// </summary>
    public interface ISearchTagPO : IMarketTagPO
    {
        bool IsSelected { set; }
    }
}

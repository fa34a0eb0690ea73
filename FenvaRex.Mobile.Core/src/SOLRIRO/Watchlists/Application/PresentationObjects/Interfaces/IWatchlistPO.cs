using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

namespace SOLRIRO.Watchlists.Application.PresentationObjects.Interfaces
{
    /// <summary>
    /// A watchlist as the screens show it: a tab of the watchlists, a row of the manage screen and
    /// of the add-market screen (where it is ticked).
    /// </summary>
    public interface IWatchlistPO : IPOBase
    {
        int Id { get; }

        string Name { get; set; }

        ICiObservableCollection<WatchlistMarketPO> Markets { get; }

        bool IsSelected { get; set; }
    }
}

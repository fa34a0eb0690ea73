/*
 * After a watchlist collection reload caused by a WatchlistsCollectionChangedMessage, this waits a
 * fixed delay. It then selects, in the collection fragment's view model, the watchlist whose name
 * the original message asked to select.
 */
using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Droid.Fragments.Watchlists;
using SOLRIRO.Watchlists.Application.Messages;
using SOLRIRO.Watchlists.Application.PresentationObjects.Interfaces;

namespace FenvaRex.Mobile.Droid.Messenger.Observers.Watchlist;

public class WatchlistCollectionChangedDroidMessageObserver : MessageObserver<WatchlistCollectionReloadedMessage>
{
    /// <summary>
    /// This is a fixed wait in milliseconds, as passed to Task.Delay, and is not tied to any
    /// completion signal from the view.
    /// </summary>
    private const int EstimatedTimeInMsForReloadingView = 500;
    private readonly WatchlistsCollectionFragment _watchlistsCollectionFragment;

    public WatchlistCollectionChangedDroidMessageObserver(WatchlistsCollectionFragment watchlistsCollectionFragment) : base(false)
    {
        _watchlistsCollectionFragment = watchlistsCollectionFragment;
    }

    public override bool ShouldStopOnDisappearing => false;

    public override bool ShouldHandleMessage(WatchlistCollectionReloadedMessage message)
    {
        return message.ReloadedFromMessage is WatchlistsCollectionChangedMessage;
    }

    protected override async Task OnMessageArrived(WatchlistCollectionReloadedMessage messageToHandle)
    {
        await Task.Delay(EstimatedTimeInMsForReloadingView);

        // The cast relies on ShouldHandleMessage letting through only reloads that came from a
        // WatchlistsCollectionChangedMessage.
        var internalMessage = (WatchlistsCollectionChangedMessage)messageToHandle.ReloadedFromMessage;
        // If several items share the name, the first one is chosen; with no match, the existing
        // selection is left as it is.
        IWatchlistPO foundWatchlist = _watchlistsCollectionFragment.ViewModel.CollectionItems.FirstOrDefault(m => m.Name == internalMessage.WatchlistNameToSelect);
        if (foundWatchlist == null)
            return;

        _watchlistsCollectionFragment.ViewModel.SelectedCollectionItem = foundWatchlist;
    }
}

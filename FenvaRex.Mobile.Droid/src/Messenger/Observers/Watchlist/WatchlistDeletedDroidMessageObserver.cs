/*
 * After a watchlist collection reload caused by a WatchlistDeletedMessage, this sets the
 * collection fragment's selected item to the watchlist whose id matches the one carried by that
 * deletion message.
 */
using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Droid.Fragments.Watchlists;
using SOLRIRO.Watchlists.Application.Messages;
using SOLRIRO.Watchlists.Application.PresentationObjects.Interfaces;

namespace FenvaRex.Mobile.Droid.Messenger.Observers.Watchlist;

public class WatchlistDeletedDroidMessageObserver : MessageObserver<WatchlistCollectionReloadedMessage>
{
    private readonly WatchlistsCollectionFragment _watchlistsCollectionFragment;

    public WatchlistDeletedDroidMessageObserver(WatchlistsCollectionFragment watchlistsCollectionFragment) : base(false)
    {
        _watchlistsCollectionFragment = watchlistsCollectionFragment;
    }

    public override bool ShouldStopOnDisappearing => false;

    public override bool ShouldHandleMessage(WatchlistCollectionReloadedMessage message)
    {
        return message.ReloadedFromMessage is WatchlistDeletedMessage;
    }

    protected override Task OnMessageArrived(WatchlistCollectionReloadedMessage messageToHandle)
    {
        // The cast depends on ShouldHandleMessage letting through only reloads that came from a
        // WatchlistDeletedMessage.
        var internalMessage = (WatchlistDeletedMessage)messageToHandle.ReloadedFromMessage;
        // The items are copied to a list before the search. If no item has the id, FirstOrDefault
        // yields null, and that null is assigned as the selection.
        IWatchlistPO foundWatchlist = _watchlistsCollectionFragment.ViewModel.CollectionItems.ToList().FirstOrDefault(m => m.Id == internalMessage.WatchlistId);
        _watchlistsCollectionFragment.ViewModel.SelectedCollectionItem = foundWatchlist;

        return Task.CompletedTask;
    }
}

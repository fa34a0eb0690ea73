/*
 * Applies a watchlist rename in place, to the item carrying the renamed id in a tab layout's items
 * source, without reloading anything.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Droid.Controls.App.TabLayout.Base;
using SOLRIRO.Watchlists.Application.Messages;
using SOLRIRO.Watchlists.Application.PresentationObjects.Interfaces;

namespace FenvaRex.Mobile.Droid.Messenger.Observers.Watchlist;

public class WatchlistRenamedDroidMessageObserver : MessageObserver<WatchlistRenamedMessage>
{
    private readonly TabLayoutBase _watchlistsTabLayoutBase;

    public WatchlistRenamedDroidMessageObserver(TabLayoutBase watchlistsTabLayoutBase) : base(false)
    {
        _watchlistsTabLayoutBase = watchlistsTabLayoutBase;
    }

    public override bool ShouldStopOnDisappearing => false;

    protected override Task OnMessageArrived(WatchlistRenamedMessage messageToHandle)
    {
        // The message is ignored if the items source is not an IList of IWatchlistPO or if no item
        // has the id. If ids are duplicated, only the first item is renamed.
        var watchlists = _watchlistsTabLayoutBase.ItemsSource as IList<IWatchlistPO>;
        if (watchlists != null)
        {
            IWatchlistPO watchlist = watchlists.FirstOrDefault(w => w.Id == messageToHandle.WatchlistId);
            if (watchlist != null)
                watchlist.Name = messageToHandle.NewName;
        }

        return Task.CompletedTask;
    }
}

/*
 * Receives the Localytics inbox refresh callback and hands the campaigns to the action as an
 * array, substituting an empty array for a null list.
 */
using System.Collections.Generic;
using System.Linq;
using LocalyticsMaui.Android;

namespace FenvaRex.Mobile.Droid.Listeners;

public class InboxRefreshListener : Java.Lang.Object, IInboxRefreshListener
{
    private readonly Action<InboxCampaign[]> _action;

    public InboxRefreshListener(Action<InboxCampaign[]> action)
    {
        _action = action;
    }

    public void LocalyticsRefreshedInboxCampaigns(IList<InboxCampaign> p0)
    {
        _action?.Invoke(p0?.ToArray() ?? Array.Empty<InboxCampaign>());
    }
}

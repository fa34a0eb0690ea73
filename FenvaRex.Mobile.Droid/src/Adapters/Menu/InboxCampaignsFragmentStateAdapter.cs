/*
 * Each page of a fragment state adapter becomes an inbox campaign fragment, built from the native
 * campaign behind the item at that position.
 */
using AndroidX.Fragment.App;
using FenvaRex.Mobile.Droid.Adapters.Base;
using FenvaRex.Mobile.Droid.Fragments.Menu;
using FenvaRex.Mobile.Core.PresentationObjects.LocalyticsInbox;
using MvvmCross.Binding.Extensions;
using LocalyticsMaui.Android;

namespace FenvaRex.Mobile.Droid.Adapters.Menu;

public class InboxCampaignsFragmentStateAdapter : CiFragmentStateAdapter
{
    public InboxCampaignsFragmentStateAdapter(Fragment fragment) : base(fragment)
    {
    }

    public override Fragment? CreateFragment(int p0)
    {
        // An item that is not an InboxCampaignPO, or a handle that is not an InboxCampaign, makes
        // the fragment factory receive null.
        var item = ItemSource.ElementAt(p0) as InboxCampaignPO;
        return InboxCampaignItemFragment.NewInstance(item?.InboxCampaign!.Handle as InboxCampaign);
    }
}

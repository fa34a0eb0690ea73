/*
 * Inbox campaigns appear as swipeable rows with a single layout. Every holder receives the adapter
 * itself. The adapter exposes a delete command for the rows and raises its own event after the
 * base item-click handling.
 */
using System;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using FenvaRex.Mobile.Droid.Adapters.Base;
using FenvaRex.Mobile.Droid.ViewHolders.Menu;
using MvvmCross.Commands;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using FenvaRex.Mobile.Core.PresentationObjects.LocalyticsInbox.Interfaces;
using FenvaRex.Mobile.Droid.Interfaces;

namespace FenvaRex.Mobile.Droid.Adapters.Menu;

public class InboxCampaignsAdapter : SwipeMenuAdapterBase
{
    public InboxCampaignsAdapter(IMvxAndroidBindingContext bindingContext) : base(bindingContext)
    {
    }

    /// <summary>
    /// The delete command is assigned by the owner of the adapter. It stays null until then.
    /// </summary>
    public IMvxCommand<IInboxCampaignPO>? DeleteCommand { get; set; }

    /// <summary>
    /// The event is raised with EventArgs.Empty, so listeners learn that a row was clicked but not
    /// which one.
    /// </summary>
    public event EventHandler? OnItemViewClicked;

    public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
    {
        var bindingContext = new MvxAndroidBindingContext(parent.Context, BindingContext.LayoutInflaterHolder);
        var view = bindingContext.BindingInflate(viewType, parent, false);
        return new InboxCampaignViewHolder(view, bindingContext, this);
    }

    public override int GetItemViewType(int position)
    {
        // Every position uses the inbox item layout, and OnCreateViewHolder inflates that id
        // directly.
        return Resource.Layout.Inbox_Item_Layout;
    }

    protected override void OnItemViewClick(object? sender, EventArgs e)
    {
        // The base click handling runs first. Only then are external listeners notified.
        base.OnItemViewClick(sender, e);
        OnItemViewClicked?.Invoke(this, EventArgs.Empty);
    }
}

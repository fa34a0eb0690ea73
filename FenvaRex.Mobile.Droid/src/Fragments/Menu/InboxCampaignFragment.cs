/*
 * Pages through inbox campaigns in a ViewPager2. Its adapter is bound to the view model's campaign
 * list, its selected campaign and its selection-changed command. The adapter's page-change
 * callback is registered when the view is created, removed on pause and added again on resume.
 * _onPageChangeCallbackIsRegistered stops the first resume from registering it a second time. On
 * the first view creation the pager jumps to the view model's InitialIndex, and a toolbar menu
 * item runs the delete command.
 */
using System.Linq.Expressions;
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using AndroidX.ViewPager2.Widget;
using FenvaRex.Mobile.Core.ViewModels.Menu;
using FenvaRex.Mobile.Droid.Adapters.Menu;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Fragments.Base;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;

namespace FenvaRex.Mobile.Droid.Fragments.Menu;

[CiDetailPresentation(
    typeof(Core.ViewModels.ShellViewModel),
    Resource.Id.second_level_content,
    false,
    Resource.Attribute.fragment_enter_animation,
    Resource.Attribute.fragment_exit_animation,
    Resource.Attribute.fragment_enter_animation,
    Resource.Attribute.fragment_exit_animation,
    int.MinValue,
    null,
    false,
    null,
    "",
    MvxPopBackStack.Inclusive,
    false,
    AddToBackStack = true)]
[Register("fenvarex.mobile.droid.fragments.InboxCampaignFragment")]
public class InboxCampaignFragment
    : FragmentBase<InboxCampaignViewModel>
{
    /// <summary>
    /// Set once the initial index has been applied, so a view recreated for the same fragment
    /// instance keeps the user's current page instead of jumping back.
    /// </summary>
    private bool _initialItemWasDisplayed;
    /// <summary>
    /// Tracks whether the callback is registered, so that OnResume does not add it again right
    /// after OnCreateView has already done so.
    /// </summary>
    private bool _onPageChangeCallbackIsRegistered;
    private InboxCampaignsFragmentStateAdapter? _adapter;

    protected override int FragmentId => Resource.Layout.tab_inbox_campaing;

    protected override bool IsToolbarSeparatorVisible => true;

    protected override int? MenuResourceId => Resource.Menu.menu_campaign_toolbar;

    private ViewPager2 InboxCampaignsViewPager => FindViewById<ViewPager2>(Resource.Id.inbox_campaings_view_pager)!;

    public override View? OnCreateView(LayoutInflater inflater, ViewGroup? container, Bundle? savedInstanceState)
    {
        base.OnCreateView(inflater, container, savedInstanceState);

        HasOptionsMenu = true;

        _adapter = new InboxCampaignsFragmentStateAdapter(this);
        InboxCampaignsViewPager.Adapter = _adapter;
        InboxCampaignsViewPager.RegisterOnPageChangeCallback(_adapter!.OnPageChangeCallback);
        // Setting the flag here makes the first OnResume skip its own registration.
        _onPageChangeCallbackIsRegistered = true;

        // Turns off overscroll on the pager's internal RecyclerView. If no RecyclerView is found,
        // this step is skipped.
        var innerView = InboxCampaignsViewPager.FindView<RecyclerView>();
        if (innerView is not null)
        {
            innerView.OverScrollMode = OverScrollMode.Never;
        }

        Bind();

        // Runs after Bind, so the adapter already has its bound values when the pager is moved.
        DisplayInitialItemIfNeeded();

        return FragmentView;
    }

    public override void OnResume()
    {
        base.OnResume();

        if (!_onPageChangeCallbackIsRegistered)
        {
            InboxCampaignsViewPager.RegisterOnPageChangeCallback(_adapter!.OnPageChangeCallback);
            _onPageChangeCallbackIsRegistered = true;
        }
    }

    public override void OnPause()
    {
        base.OnPause();

        // Unregistered on pause so the adapter's callback is not invoked while the fragment is in
        // the background. Clearing the flag lets OnResume register it again.
        InboxCampaignsViewPager.UnregisterOnPageChangeCallback(_adapter!.OnPageChangeCallback);
        _onPageChangeCallbackIsRegistered = false;
    }

    public override bool OnOptionsItemSelected(IMenuItem item)
    {
        if (item.ItemId == Resource.Id.delete_campaing_menu_item)
        {
            // After the delete command runs, the item still falls through to the base handler,
            // whose result is returned.
            ViewModel.DeleteCommand.Execute();
        }

        return base.OnOptionsItemSelected(item);
    }

    private void Bind()
    {
        var set = CreateBindingSet();

        set.Bind(_adapter!)
           .For(x => x.ItemSource)
           .To(vm => vm.InboxCampaigns);

        set.Bind(_adapter!)
           .For(x => x.SelectedItem)
           .To(vm => vm.SelectedInboxCampaignPO);

        set.Bind(_adapter!)
           .For(x => x.SelectionChangedCommand)
           .To(vm => vm.SelectionChangedCommand);

        set.Apply();
    }

    private void DisplayInitialItemIfNeeded()
    {
        if (_initialItemWasDisplayed)
        {
            return;
        }

        _initialItemWasDisplayed = true;
        // Passing false moves the pager straight to the page, with no scroll animation.
        InboxCampaignsViewPager.SetCurrentItem(ViewModel.InitialIndex, false);
    }
}

/*
 * Shows the search-and-browse list of markets as a cacheable tab detail in the shell container,
 * with a header that is shown once the list has scrolled to the header row, plus a one-time swipe
 * spotlight. OnCreateView wires the adapter, separator, pool, scroll listener and header, then
 * binds them; scroll and layout handlers are attached only between OnResume and OnPause, and
 * header visibility is saved on pause so a recreated view restores it. The spotlight is triggered
 * by the view model's interaction event or, until it has been shown, by a layout manager after
 * each completed layout. Showing it scrolls a swipeable row into view and installs hooks that swap
 * layout managers, play the row's swipe and scroll back to the top.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.Runtime;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Enums.Spotlight;
using FenvaRex.Mobile.Core.PresentationObjects.Spotlight;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Spotlight.Orchestrators.Abstractions;
using FenvaRex.Mobile.Droid.Adapters.Markets;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Controls.Common;
using FenvaRex.Mobile.Droid.Controls.RecyclerViews;
using FenvaRex.Mobile.Droid.Converters.Base;
using FenvaRex.Mobile.Droid.Decorators;
using FenvaRex.Mobile.Droid.Delegates;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Extensions.RecyclerViewExtensions;
using FenvaRex.Mobile.Droid.Fragments.Base;
using FenvaRex.Mobile.Droid.Fragments.Interfaces;
using FenvaRex.Mobile.Droid.Listeners;
using FenvaRex.Mobile.Droid.Services;
using FenvaRex.Mobile.Droid.UILibrary;
using MvvmCross;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Commands;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views;
using FenvaRex.Mobile.Core.ViewModels;
using SOLRIRO.Markets.Application.ViewModels;

namespace FenvaRex.Mobile.Droid.Fragments.Markets;

[CiTabPresentation(typeof(ShellViewModel),
    Resource.Id.shellContainerFragmentContainer,
    enter: Resource.Animation.move_in_left,
    exit: Resource.Animation.move_out_left,
    popEnter: Resource.Animation.move_in_left,
    popExit: Resource.Animation.move_out_left,
    addToBackStack: true,
    popBackStack: MvxPopBackStack.Reset,
    isDetail: true,
    IsCacheableFragment = true, Tag = nameof(MarketsSearchAndBrowseFragment))]
[Register("fenvarex.mobile.droid.fragments.MarketsSearchAndBrowseFragment")]
public class MarketsSearchAndBrowseFragment : TabFragmentBase<MarketsSearchAndBrowseViewModel>, IHandleBackButtonPressed
{
    /// <summary>
    /// Passed to the separator decoration as its market header item.
    /// </summary>
    private const int MarketsListIndex = 1;
    private readonly ICiRecyclerViewPoolsManager _ciRecyclerViewPoolsManager = Mvx.IoCProvider!.Resolve<ICiRecyclerViewPoolsManager>();
    private MarketsSearchAndBrowseAdapter _adapter;
    private RecyclerViewScrolledListener _scrollListener;
    private ICiInteraction _showSpotlightIfNeededInteraction;
    private SeparatorItemDecoration _itemSeparator;
    private View _marketsHeader;
    private PageTitleWithOptionsView _pageTitleWithOptionsView;
    /// <summary>
    /// Starts Gone, so a first view hides the header until the scroll check decides; later views
    /// reuse the value saved in OnPause.
    /// </summary>
    private ViewStates _marketsHeaderVisibility = ViewStates.Gone;

    public ICiInteraction ShowSpotlightInteraction
    {
        get => _showSpotlightIfNeededInteraction;
        // Moves the single Requested handler from the old interaction to the new one; assigning
        // null only detaches.
        set
        {
            if (_showSpotlightIfNeededInteraction != null)
            {
                _showSpotlightIfNeededInteraction.Requested -= OnSpotlightIfNeededRequested;
            }

            _showSpotlightIfNeededInteraction = value;

            if (_showSpotlightIfNeededInteraction != null)
            {
                _showSpotlightIfNeededInteraction.Requested += OnSpotlightIfNeededRequested;
            }
        }
    }

    protected override int FragmentId => Resource.Layout.fragment_markets_search_and_browse;
    protected override bool IsToolbarSeparatorVisible => true;
    protected override string MenuIconColor => "cfoMoreMenuIconColor";

    private CiRecyclerView MarketsRecyclerView => FindViewById<CiRecyclerView>(Resource.Id.marketsRecyclerView);

    public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
    {
        base.OnCreateView(inflater, container, savedInstanceState);

        _adapter = new MarketsSearchAndBrowseAdapter((IMvxAndroidBindingContext)BindingContext);
        _adapter.HasStableIds = true;

        _itemSeparator = MarketsRecyclerView.AddItemSeparator(useMargins: false, marketHeaderItem: MarketsListIndex);

        MarketsRecyclerView.SetRecycledViewPool(_ciRecyclerViewPoolsManager.GetPoolFor(CiRecyclerViewPoolsManager.SimpleMarketPool));
        // The listener is created once and reused across recreated views, so its RecyclerView is
        // repointed to the newly inflated list each time.
        MarketsRecyclerView.AddOnScrollListener(_scrollListener ?? (_scrollListener = new RecyclerViewScrolledListener()));
        _scrollListener.RecyclerView = MarketsRecyclerView;

        _marketsHeader = FindViewById<View>(Resource.Id.marketsHeader);
        _marketsHeader.Visibility = _marketsHeaderVisibility;
        var marketOptionsView = _marketsHeader.FindViewById<View>(Resource.Id.marketSplitHeaderCenter);
        marketOptionsView?.SetBackgroundColor("underlineColor");
        _pageTitleWithOptionsView = FindViewById<PageTitleWithOptionsView>(Resource.Id.pageTitleWithOptionsView);
        _marketsHeader.SetBackgroundColor("primaryBackgroundColor");

        MarketsRecyclerView.SetAdapter(_adapter);
        // Runs after SetAdapter; when the spotlight was already shown the list keeps its existing
        // layout manager.
        AssignNotifyLayoutManagerIfNeeded();

        Bind();

        return FragmentView;
    }

    public override void OnDestroyView()
    {
        base.OnDestroyView();
        _adapter?.ClearItemsSource();
    }

    public override void OnResume()
    {
        base.OnResume();

        // Paired with the removals in OnPause, so each resume adds exactly one subscription and a
        // paused fragment stops updating the header.
        _scrollListener.Scrolled += ScrollListenerOnScrolled;
        MarketsRecyclerView.LayoutChange += MarketsRecyclerViewOnLayoutChange;
    }

    public override void OnPause()
    {
        base.OnPause();

        _scrollListener.Scrolled -= ScrollListenerOnScrolled;
        MarketsRecyclerView.LayoutChange -= MarketsRecyclerViewOnLayoutChange;

        // Saved here and reapplied in OnCreateView when the cached fragment builds a new view.
        _marketsHeaderVisibility = _marketsHeader.Visibility;
    }

    /// <summary>
    /// Adds the once-per-screen rule: after the markets spotlight has been shown it is never
    /// offered again.
    /// </summary>
    public override bool CanShowSpotlight()
        => base.CanShowSpotlight() && !SpotlightInteractor.HasBeenShown(SpotlightScreen.Markets);

    public override async Task<SpotlightOrchestratorBase> ShowSpotlightIfNeeded(View root)
    {
        if (!CanShowSpotlight())
        {
            return null;
        }

        // Waits half a second before searching the visible rows for a swipeable cell.
        await Task.Delay(500);

        var bogusView = await GetBogusSwipeableViewCell();
        // IsVisible is passed as a lambda so the interactor reads it when needed, not now; the
        // adapter also receives the orchestrator.
        var orchestrator = SpotlightDroidInteractor.ShowSpotlightIfNeeded(SpotlightScreen.Markets, () => IsVisible, bogusView);
        _adapter.SpotlightOrchestrator = orchestrator;
        return orchestrator;
    }

    public override void OnAttach(Context context)
    {
        base.OnAttach(context);
        // Removing before adding leaves exactly one subscription whether or not the setter already
        // attached one, since removing an absent handler does nothing.
        if (_showSpotlightIfNeededInteraction != null)
        {
            _showSpotlightIfNeededInteraction.Requested -= OnSpotlightIfNeededRequested;
            _showSpotlightIfNeededInteraction.Requested += OnSpotlightIfNeededRequested;
        }
    }

    public override void OnDetach()
    {
        base.OnDetach();
        if (_showSpotlightIfNeededInteraction != null)
        {
            _showSpotlightIfNeededInteraction.Requested -= OnSpotlightIfNeededRequested;
        }
    }

    public bool TryHandleBackButton()
    {
        // Back presses go to TryFinishSpotlight, whose result tells the caller whether the press
        // was consumed.
        return TryFinishSpotlight();
    }

    private void OnSpotlightIfNeededRequested(object sender, System.EventArgs e)
    {
        ShowSpotlight();
    }

    protected override void Bind(MvxFluentBindingDescriptionSet<IMvxFragmentView<MarketsSearchAndBrowseViewModel>, MarketsSearchAndBrowseViewModel> set)
    {
        base.Bind(set);

        //Adapter
        set.Bind(_adapter).For(p => p.ItemClick).To(vm => vm.MarketSelectedCommand);
        set.Bind(_adapter).For(p => p.ItemsSource).To(vm => vm.Items);

        //Fragment
        set.Bind(this).For(f => f.ShowSpotlightInteraction).To(vm => vm.ShowSpotlightIfNeededInteraction).OneWay();

        //SeparatorItemDecoration
        set.Bind(_itemSeparator).For(i => i.SeparatorColor).To(vm => vm.ThemeRepository["underlineColor"])
            .WithConversion<PlatformColorConverter>();
    }

    protected override void SetupTexts()
    {
        base.SetupTexts();
        // The page title comes from the localized MarketsSearchAndBrowseTitle key.
        _pageTitleWithOptionsView.Title = ViewModel.LocalizationProvider["MarketsSearchAndBrowseTitle"];
    }


    private void MarketsRecyclerViewOnLayoutChange(object sender, View.LayoutChangeEventArgs e)
    {
        ChangeVisibilityOfMarketsHeader();
    }

    private void ScrollListenerOnScrolled(object sender, System.Drawing.Point e)
    {
        ChangeVisibilityOfMarketsHeader();
    }

    /// <summary>
    /// Shows the header when the first attached child's adapter position is at or past the header
    /// index. With index 5, a top row at position 3 gives Gone and one at 5 or 7 gives Visible. It
    /// leaves visibility unchanged when the adapter reports -1, no child is attached, the top child
    /// has no adapter position, or an InvalidOperationException is raised.
    /// </summary>
    private void ChangeVisibilityOfMarketsHeader()
    {
        try
        {
            var marketHeaderIndex = _adapter.GetMarketHeaderIndex();

            if (marketHeaderIndex == -1)
            {
                return;
            }

            var topView = MarketsRecyclerView.GetChildAt(0);

            if (topView is null)
            {
                return;
            }

            var position = MarketsRecyclerView.GetChildAdapterPosition(topView);

            if (position == -1)
            {
                return;
            }

            _marketsHeader.Visibility = position >= marketHeaderIndex ? ViewStates.Visible : ViewStates.Gone;
        }
        catch (System.InvalidOperationException)
        {
            //swallow
        }
    }

    private async Task<CiBogusView> GetBogusSwipeableViewCell()
    {
        // The tag text comes from a string resource and is compared, as a Java object, with each
        // child's Tag.
        var swipeWrapperView = Context.GetString(Resource.String.swipe_wrapper_tag_view);
        // Picks the first child tagged as a swipe wrapper.
        var cell = MarketsRecyclerView.GetChildren().Select((view, position) => (view, position))
            .FirstOrDefault(x => x.view.Tag?.Equals((Java.Lang.Object)swipeWrapperView) ?? false);

        // With no tagged row on screen, null is returned and ShowSpotlightIfNeeded still passes it
        // to the interactor.
        if (cell.view == null)
        {
            return default;
        }

        var viewHolder = _adapter.GetViewHolder(cell.view);
        if (viewHolder == null)
        {
            return default;
        }

        var layoutManager = MarketsRecyclerView.GetLayoutManager();

        // With completelyVisible set to true this checks that the whole row is on screen;
        // otherwise the list smooth-scrolls to it and waits for scrolling to stop.
        if (!layoutManager.IsViewPartiallyVisible(cell.view, true, false))
        {
            var taskSource = new TaskCompletionSource<bool>();
            var onScrollListener = new OnScrollListener();
            // Completes on the first idle state and removes itself at once, so a later idle event
            // cannot call SetResult again, which would throw.
            onScrollListener.OnScrollStateIdle = () =>
            {
                taskSource.SetResult(true);
                MarketsRecyclerView?.RemoveOnScrollListener(onScrollListener);
            };

            MarketsRecyclerView.AddOnScrollListener(onScrollListener);
            // Uses the row's adapter position as the target position.
            MarketsRecyclerView.SmoothScrollToPosition(MarketsRecyclerView.GetChildAdapterPosition(cell.view));
            await taskSource.Task;
        }

        var bogusViewSpotlight = cell.view.ToCiBogusView(SpotlightPOs.Markets.Swipe);

        // Switching to a plain LinearLayoutManager before the animation stops the notifying
        // manager from calling ShowSpotlight after every layout.
        bogusViewSpotlight.SpotlightPO.BeforeStartAnimation = () =>
        {
            AssignDefaultLayoutManager();
            return Task.CompletedTask;
        };
        // The row shows its swipe after the animation starts and hides its menus before it ends;
        // afterwards the list returns to the top.
        bogusViewSpotlight.SpotlightPO.AfterStartAnimation = viewHolder.PresentSwipe;
        bogusViewSpotlight.SpotlightPO.BeforeEndAnimation = viewHolder.HideMenusIfNeeded;
        bogusViewSpotlight.SpotlightPO.AfterEndAnimation = () =>
        {
            MarketsRecyclerView?.SmoothScrollToPosition(0);
            return Task.CompletedTask;
        };

        return bogusViewSpotlight;
    }

    private void AssignNotifyLayoutManagerIfNeeded()
    {
        if (!SpotlightInteractor.HasBeenShown(SpotlightScreen.Markets))
        {
            // While the spotlight is unshown, this manager calls ShowSpotlight after every
            // completed layout until it is replaced.
            MarketsRecyclerView.SetLayoutManager(new MarketsRecycleViewLayoutNotifyLayoutManager(Context, this));
        }
    }

    private void AssignDefaultLayoutManager()
    {
        MarketsRecyclerView?.SetLayoutManager(new LinearLayoutManager(Context));
    }

    /// <summary>
    /// The fragment is held by a weak reference, so this layout manager, kept by the RecyclerView,
    /// does not keep the fragment alive.
    /// </summary>
    private sealed class MarketsRecycleViewLayoutNotifyLayoutManager(Context context, MarketsSearchAndBrowseFragment fragment) : LinearLayoutManager(context)
    {
        private readonly WeakReference<MarketsSearchAndBrowseFragment> _fragmentWeakReference = new(fragment);

        public override void OnLayoutCompleted(RecyclerView.State state)
        {
            base.OnLayoutCompleted(state);
            // If the fragment has been collected, the layout completes without a spotlight.
            if (_fragmentWeakReference.TryGetTarget(out var fragment))
            {
                fragment.ShowSpotlight();
            }
        }
    }
}

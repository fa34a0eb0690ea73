/*
 * Base MvvmCross fragment that inflates a bound layout, wires the host activity's support toolbar,
 * overlays a full-size loading indicator and runs message observers across the fragment lifecycle.
 * OnCreateView inflates the layout, then builds the toolbar and loading view, and OnViewCreated
 * collects the observers and applies theme colors to the toolbar. OnResume starts every observer,
 * OnPause stops those that ask to stop on disappearing, and OnDestroy stops them all. OnStart and
 * OnStop attach and detach the toolbar navigation handler and the unread-inbox subscription; an
 * inbox update adds an overlay view on the UI thread and hides the bottom bar while that view
 * exists. Views found through FindViewById are kept in ViewsCache, which is cleared when the view
 * is destroyed and whose views are disposed in Dispose.
 */
using Android.Animation;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Core.Widget;
using AndroidX.Fragment.App;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Core.PresentationObjects.LocalyticsInbox.Interfaces;
using FenvaRex.Mobile.Core.Services.Themes;
using FenvaRex.Mobile.Core.Spotlight.Orchestrators.Abstractions;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.OftenUsed;
using FenvaRex.Mobile.Droid.Controls.ClientFinancialOverview;
using FenvaRex.Mobile.Droid.Controls.Common;
using FenvaRex.Mobile.Droid.Controls.InboxCampaigns;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Extensions.MenuExtensions;
using FenvaRex.Mobile.Droid.Messenger.Observers.Shell;
using FenvaRex.Mobile.Droid.Orchestrators;
using FenvaRex.Mobile.Droid.Spotlight;
using FenvaRex.Mobile.Libs.Miscellaneous.Extensions;
using FenvaRex.Mobile.Libs.UiBinding;
using Google.Android.Material.AppBar;
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Platforms.Android.Views.AppCompat;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.ViewModels;
using MvvmCross.Views;
using MvvmCross.WeakSubscription;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using SOLRIRO.FenvaRex.Common.Exceptions;
using SOLRIRO.Spotlight.Services;
using Object = Java.Lang.Object;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;
using CiActivity = FenvaRex.Mobile.Droid.Activities.App.ShellActivity;
using MvxDroidActivity = MvvmCross.Platforms.Android.Views.MvxActivity;

namespace FenvaRex.Mobile.Droid.Fragments.Base;

/// <summary>
/// TViewModel must be a reference type implementing IViewModelBase; each subclass supplies
/// FragmentId as the layout resource that OnCreateView inflates.
/// </summary>
public abstract class FragmentBase<TViewModel> : MvxFragment<TViewModel>, INotifyPropertyChanged, IToolbarFragmentBase
    where TViewModel : class, IViewModelBase
{
    private const int ClientFinancialOverviewHeaderAboveToolbar = 1000;
    /// <summary>
    /// In a ConstraintSet a width or height of zero means match constraints, so together with the
    /// four parent connections the inbox overlay stretches to fill its parent.
    /// </summary>
    private const int ZeroWidth = 0;
    /// <summary>
    /// Offset of one pixel that places the loading view just above or just below the tab elevation,
    /// depending on ShouldBusyLayerBeOverToolbar.
    /// </summary>
    private const int ElevationTick = 1;
    /// <summary>
    /// Used both as the inbox overlay's TranslationZ and as the millisecond delay in BindTitle.
    /// </summary>
    private const int UnreadInboxCampaignsViewTranslationZ = 100;
    /// <summary>
    /// Binds the title color to the primaryTextColor entry of the theme repository.
    /// </summary>
    private const string TitleBindingTextColor = "TextColor PlatformColor(ThemeRepository[primaryTextColor])";
    protected LoadingIndicatorView LoadingView;
    protected UnreadInboxCampaignsView UnreadInboxCampaignsView;
    private MvxDroidActivity _compatActivity;
    private IDisposable _actionViewLayoutChangedSubscription;
    private IDisposable _toolbarNavigationClickSubscription;
    private ISpotlightInteractor _spotlightInteractor;
    private IDisposable _unreadInboxCampaignsUpdatedSubscription;

    /// <summary>
    /// Filled in OnViewCreated, started in OnResume, and emptied by ClearResourcesConnectedToView
    /// so a recreated view collects a fresh set.
    /// </summary>
    private readonly List<IMessageObserver>
        _observers = new List<IMessageObserver>();

    private ClientFinancialOverviewHeaderView _cfo;

    protected abstract int FragmentId { get; }

    public event PropertyChangedEventHandler PropertyChanged;
    public Type ViewModelType => typeof(TViewModel);

    public virtual int ToolbarId => Resource.Id.toolbar;
    public virtual string ScreenName => GetType().Name;

    protected IMenu Menu { get; set; }
    protected View FragmentView { get; private set; }
    protected virtual bool ShouldBindForBusyState => true;
    protected virtual bool ShouldBindLoadingView => true;
    protected virtual bool ShouldShowBackArrow => true;

    /// <summary>
    /// Resolved on every access through the cached lookup on FragmentView, so it is only usable
    /// after OnCreateView has inflated the layout.
    /// </summary>
    protected Toolbar Toolbar => FindViewById<Toolbar>(ToolbarId);

    /// <summary>
    /// Resolved from the MvvmCross IoC container on first access and kept for later calls.
    /// </summary>
    protected ISpotlightInteractor SpotlightInteractor =>
        _spotlightInteractor ??= Mvx.IoCProvider.Resolve<ISpotlightInteractor>();

    protected AppBarLayout AppBar { get; private set; }

    protected MvxActionBarDrawerToggle DrawerToggle { get; }
    /// <summary>
    /// Lookup cache passed to the FindViewById extension; Dispose disposes its views and
    /// ClearResourcesConnectedToView empties it.
    /// </summary>
    protected Dictionary<int, View> ViewsCache { get; } = new Dictionary<int, View>();
    protected virtual bool IsToolbarSeparatorVisible => true;
    protected virtual bool ShouldCreateToolbar { get; set; } = true;
    protected virtual bool ShouldShowShadow => true;

    protected virtual string TitleBindingText => "Text Title";
    protected virtual bool ShouldShowSpotlightOnResume => false;
    /// <summary>
    /// Defaults to false, which puts the loading layer one pixel below the tab elevation.
    /// </summary>
    protected virtual bool ShouldBusyLayerBeOverToolbar { get; }
    protected virtual bool IsBottomBarVisible { get; } = true;
    protected virtual bool ShouldAttachEventsOnStart { get; set; } = true;

    protected virtual int? MenuResourceId => null;
    protected virtual bool HasDynamicMenu => false;
    protected virtual string MenuIconColor => null;

    /// <summary>
    /// Null when the host activity does not implement the interface; TryFinishSpotlight tolerates
    /// that, ShowSpotlight does not.
    /// </summary>
    protected IDroidSpotlightInteractor SpotlightDroidInteractor => Activity as IDroidSpotlightInteractor;

    protected virtual IMvxBindingContext LoadingViewBindingContext => BindingContext;

    Android.Views.View ToolbarSeparator => FindViewById(Resource.Id.view_toolbar_separator);

    bool IFragmentBase.IsVisible => IsVisible;

    #region IMvxView implementation

    IMvxViewModel IMvxView.ViewModel { get => ViewModel; set => ViewModel = (TViewModel)value; }

    #endregion

    private TextView ToolbarTitleTextView =>
        Toolbar.FindViewById<TextView>(Resource.Id.textView_toolbar_title, ViewsCache);


    public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
    {
        // FragmentView must be assigned before CreateToolbar and CreateLoadingIndicatorView,
        // because both find their views through it.
        base.OnCreateView(inflater, container, savedInstanceState);
        FragmentView = this.BindingInflate(FragmentId, null);

        CreateToolbar();
        CreateLoadingIndicatorView();

        return FragmentView;
    }

    public override void OnViewCreated(View view, Bundle savedInstanceState)
    {
        base.OnViewCreated(view, savedInstanceState);

        // Observers are only collected here; they receive the view model's messenger later, in
        // OnResume.
        _observers.AddRange(GetObservers());

        SetColorsForToolbar();
    }

    public override void OnDestroyView()
    {
        base.OnDestroyView();

        // Bindings are cleared before the header and views are disposed so no binding keeps
        // updating a disposed view.
        BindingContext?.ClearAllBindings();

        _cfo?.Dispose();
        _cfo = null;

        ClearResourcesConnectedToView();

        FragmentView?.Dispose();
        FragmentView = null;
    }


    public override void OnResume()
    {
        base.OnResume();

        this.SendFragmentDetailsToFirebase();
        // Spotlight shows on resume only when the subclass opts in, the fragment is visible and no
        // other spotlight is in progress.
        if (ShouldShowSpotlightOnResume && CanShowSpotlight())
        {
            ShowSpotlight();
        }

        // Forces the activity to rebuild its options menu so OnCreateOptionsMenu runs for this
        // fragment.
        Activity?.InvalidateOptionsMenu();
        ChangeVisibilityOfBottomBarIfApplicable();
        // Starting uses ViewModel.Messenger, so the view model must still be set at this point.
        StartObservers();
    }

    public virtual bool CanShowSpotlight()
    {
        return IsVisible && !SpotlightOrchestratorBase.InProgress;
    }

    public virtual Task<SpotlightOrchestratorBase> ShowSpotlightIfNeeded(View root)
    {
        return Task.FromResult<SpotlightOrchestratorBase>(null);
    }

    public override void OnPause()
    {
        base.OnPause();

        // Only observers flagged ShouldStopOnDisappearing stop here; the rest keep running until
        // OnDestroy or view destruction.
        StopObserversOnDisappearing();
    }

    public override void OnDestroy()
    {
        // Observers are stopped before the base teardown and before the view model is cleared.
        StopObservers();
        base.OnDestroy();

        ViewModel = null;
    }

    public override void OnConfigurationChanged(Configuration newConfig)
    {
        base.OnConfigurationChanged(newConfig);

        if (Toolbar != null)
        {
            DrawerToggle?.OnConfigurationChanged(newConfig);
        }
    }

    public override void OnStart()
    {
        base.OnStart();

        // Subclasses can set ShouldAttachEventsOnStart to false and call AttachEvents themselves
        // later.
        if (ShouldAttachEventsOnStart) AttachEvents();
    }

    public override void OnStop()
    {
        base.OnStop();
        DetachEvents();

        // Any spotlight still running is aborted once the fragment is no longer started.
        SpotlightDroidInteractor?.AbortSpotlight();
    }

    public void Close()
    {
        ViewModel.CloseCommand.Execute();
    }

    public View FindViewById(int id) => FragmentView.FindViewById<View>(id, ViewsCache);

    public T FindViewById<T>(int id) where T : View => FragmentView.FindViewById<T>(id, ViewsCache);

    public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
    {
        // No menu resource and no dynamic menu leaves Menu untouched; a static menu is inflated
        // and tinted; a dynamic menu is only stored for the subclass to fill and tint.
        if (!MenuResourceId.HasValue && !HasDynamicMenu)
        {
            return;
        }

        if (!HasDynamicMenu)
        {
            inflater.Inflate(MenuResourceId.Value, menu);
        }

        Menu = menu;

        if (!HasDynamicMenu)
        {
            SetMenuItemsColor();
        }
    }

    protected virtual void AttachEvents()
    {
        if (Toolbar != null)
        {
            // CreateToolbar may already have subscribed, so the previous subscription is disposed
            // first to avoid a second handler on the same click.
            _toolbarNavigationClickSubscription?.Dispose();
            _toolbarNavigationClickSubscription = Toolbar.WeakSubscribe<Toolbar, Toolbar.NavigationClickEventArgs>(
                nameof(Toolbar.NavigationClick), CompatActivityToolbarOnNavigationClick);
        }

        // The inbox subscription exists only when the view model implements the holder interface;
        // its updates go to CreateInboxView.
        if (ViewModel is IUnreadInboxCampaignsPOHolderViewModel holderViewModel)
        {
            _unreadInboxCampaignsUpdatedSubscription = holderViewModel.UnreadInboxCampaignsUpdated
                .CreateHandler<IUnreadInboxCampaignsPO>(CreateInboxView);
        }
    }

    protected virtual void DetachEvents()
    {
        _actionViewLayoutChangedSubscription?.Dispose();
        _actionViewLayoutChangedSubscription = null;

        // Removes the global layout listener that SnackbarOrchestrator registers on this
        // fragment's view tree.
        FragmentView.ViewTreeObserver?.RemoveOnGlobalLayoutListener(SnackbarOrchestrator.OnGlobalLayoutListener);

        _toolbarNavigationClickSubscription?.Dispose();
        _toolbarNavigationClickSubscription = null;

        _unreadInboxCampaignsUpdatedSubscription?.Dispose();
        _unreadInboxCampaignsUpdatedSubscription = null;
    }

    protected virtual void ChangeVisibilityOfBottomBarIfApplicable()
    {
        // Child fragments leave the bottom bar to their parent; otherwise the bar shows only when
        // IsBottomBarVisible is true and no inbox overlay exists, so true with an overlay present
        // hides it.
        if (ParentFragment != null)
        {
            return;
        }

        (Activity as CiActivity)?.SetBottomBarVisibility(IsBottomBarVisible && UnreadInboxCampaignsView == null);
    }

    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    protected virtual IEnumerable<IMessageObserver> GetObservers()
    {
        // The default observer hides the activity keyboard; overrides keep it only if they also
        // yield the base results.
        yield return new HideActivityKeyboardMessageObserver(Activity);
    }

    protected bool TryFinishSpotlight()
    {
        // Returns false when the host activity has no spotlight interactor.
        return SpotlightDroidInteractor?.TryFinishSpotlight() ?? false;
    }

    protected void ShowSpotlight()
    {
        SpotlightDroidInteractor.TryShowSpotlight(this);
    }

    /// <summary>
    /// async void with a delay: the view may be destroyed while waiting, so FragmentView and the
    /// title view are checked again afterwards.
    /// </summary>
    protected virtual async void BindTitle()
    {
        if (ToolbarTitleTextView == null)
        {
            return;
        }

        // Waits the 100 ms held in UnreadInboxCampaignsViewTranslationZ.
        await Task.Delay(UnreadInboxCampaignsViewTranslationZ); // for some reason a delay is needed for this toolbar version

        if (FragmentView == null || ToolbarTitleTextView == null)
        {
            return;
        }

        // Existing bindings are cleared first so repeated calls do not stack text and color
        // bindings on the same view.
        this.ClearBindings(ToolbarTitleTextView);

        this.AddBindings(ToolbarTitleTextView, TitleBindingText, null);
        this.AddBindings(ToolbarTitleTextView, TitleBindingTextColor, null);
    }

    protected void CreateToolbar()
    {
        // AppBar is captured even when ShouldCreateToolbar is false, so SetColorsForToolbar still
        // colors it.
        AppBar = (Toolbar?.Parent as AppBarLayout);

        if (!ShouldCreateToolbar)
        {
            return;
        }

        if (Toolbar is ClientFinancialOverviewToolbar)
        {
            BindClientFinancialOverview();
        }

        // The host activity must be an MvxActivity; the cast throws otherwise.
        _compatActivity = (MvxDroidActivity)Activity;
        var toolbar = Toolbar;

        if (toolbar != null)
        {
            BindTitle();

            _compatActivity.SetSupportActionBar(toolbar);
            // The built-in title is hidden because the custom title TextView bound in BindTitle
            // shows the title.
            _compatActivity.SupportActionBar.SetDisplayShowTitleEnabled(false);

            // Tab fragments and fragments that turn off ShouldShowBackArrow get neither the up
            // arrow nor the navigation click handler.
            if (this is not ITabFragmentBase && ShouldShowBackArrow)
            {
                _compatActivity.SupportActionBar?.SetDisplayHomeAsUpEnabled(true);

                _toolbarNavigationClickSubscription?.Dispose();
                _toolbarNavigationClickSubscription = Toolbar.WeakSubscribe<Toolbar, Toolbar.NavigationClickEventArgs>(
                    nameof(Toolbar.NavigationClick), CompatActivityToolbarOnNavigationClick);
            }

            // With no animator the header is flattened: its outline provider is removed and its
            // TranslationZ is fixed at ci_tab_elevation.
            var elevationAnimator = GetElevationAnimator();
            var sharedHeaderView = AppBar ?? FindViewById<AppBarLayout>(Resource.Id.appBar);
            Toolbar.StateListAnimator = elevationAnimator;
            if (sharedHeaderView != null)
            {
                sharedHeaderView.StateListAnimator = elevationAnimator;

                if (elevationAnimator == null)
                {
                    sharedHeaderView.OutlineProvider = null;
                    var px = Resources.GetDimensionPixelSize(Resource.Dimension.ci_tab_elevation);
                    sharedHeaderView.TranslationZ = px;
                }
            }

            SetUpToolbarSeparator();
        }
    }

    protected virtual void BeforeBind()
    {
    }

    protected virtual void Bind(MvxFluentBindingDescriptionSet<IMvxFragmentView<TViewModel>, TViewModel> set)
    {
    }

    /// <summary>
    /// Texts and colors are set, BeforeBind runs, then the subclass fills the binding set and it is
    /// applied once.
    /// </summary>
    protected void Bind()
    {
        SetupTexts();
        SetupColors();

        BeforeBind();

        var set = this.CreateBindingSet<IMvxFragmentView<TViewModel>, TViewModel>();
        Bind(set);
        set.Apply();
    }

    protected virtual void SetupTexts()
    {
    }

    protected virtual void SetupColors()
    {
    }

    protected virtual void InitializeViewFields()
    {
    }


    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);

        // Cached views that own a binding context have their bindings cleared before disposal;
        // after OnDestroyView the cache is already empty.
        foreach (var view in ViewsCache.Values)
        {
            if (view is IMvxBindingContextOwner owner)
            {
                owner.BindingContext?.ClearAllBindings();
            }

            view.Dispose();
        }

        ClearResourcesConnectedToView();

        _toolbarNavigationClickSubscription?.Dispose();
        _toolbarNavigationClickSubscription = null;

        _actionViewLayoutChangedSubscription?.Dispose();
        _actionViewLayoutChangedSubscription = null;
    }

    protected void AllowLandscapeMode()
    {
        Activity.RequestedOrientation = ScreenOrientation.Sensor;
    }

    protected void AllowOnlyPortraitMode()
    {
        Activity.RequestedOrientation = ScreenOrientation.Portrait;
    }

    protected void AdjustToolbarTitleHorizontalPosition()
    {
        // The title fills the toolbar, centered, with a 150 px end margin.
        var layoutParams = new global::AndroidX.AppCompat.Widget.Toolbar.LayoutParams(
            LinearLayout.LayoutParams.MatchParent,
            LinearLayout.LayoutParams.MatchParent);
        layoutParams.Gravity = (int)GravityFlags.Center;

        layoutParams.MarginEnd = 150;
        ToolbarTitleTextView.LayoutParameters = layoutParams;
    }

    protected void CreateUnreadInboxCampaignsViewIfNeeded(IUnreadInboxCampaignsPO campaignsPO)
    {
        // Does nothing unless the data context holds unread inbox campaigns and a non-null
        // presentation object is given.
        if (DataContext is not IUnreadInboxCampaignsPOHolderViewModel || campaignsPO == null)
        {
            return;
        }

        // OnRemoveView resets the field and reevaluates the bottom bar, so the bar can reappear
        // once the overlay is removed.
        UnreadInboxCampaignsView = new UnreadInboxCampaignsView(Context)
        {
            Id = View.GenerateViewId(),
            UnreadInboxCampaignsPO = campaignsPO,
            TranslationZ = UnreadInboxCampaignsViewTranslationZ,
            OnRemoveView = () =>
            {
                UnreadInboxCampaignsView = null;
                ChangeVisibilityOfBottomBarIfApplicable();
            }
        };

        // Only ConstraintLayout and RelativeLayout roots receive the overlay; for other roots it
        // is created but not added to any parent.
        switch (FragmentView)
        {
            case ConstraintLayout constraintLayout:
                AddUnreadInboxViewToConstraintLayout(UnreadInboxCampaignsView, constraintLayout);
                break;
            case RelativeLayout relativeLayout:
                AddUnreadInboxViewToRelativeLayout(UnreadInboxCampaignsView, relativeLayout);
                break;
        }

        // The field is now set, so this call hides the bottom bar while the overlay is shown.
        ChangeVisibilityOfBottomBarIfApplicable();
        UnreadInboxCampaignsView?.ShowView();
    }

    private void CreateInboxView(IUnreadInboxCampaignsPO campaigns)
    {
        (Context as Android.App.Activity)?.RunOnUiThread(() =>
        {
            // Runs on the UI thread of the host activity; nothing happens when Context is not an
            // Activity.
            CreateUnreadInboxCampaignsViewIfNeeded(campaigns);
        });
    }

    private void CompatActivityToolbarOnNavigationClick(object sender, Toolbar.NavigationClickEventArgs e)
    {
        // The up arrow goes through the activity's back handling.
        _compatActivity.OnBackPressed();
    }

    private void SetUpToolbarSeparator()
    {
        var toolbarSeparator = ToolbarSeparator;

        if (toolbarSeparator == null)
        {
            return;
        }

        toolbarSeparator.Visibility = IsToolbarSeparatorVisible ? ViewStates.Visible : ViewStates.Gone;
    }

    private StateListAnimator GetElevationAnimator()
    {
        // A visible separator, or ShouldShowShadow false, means no elevation animator; the raise
        // animation is used only with no separator and the shadow on.
        if (IsToolbarSeparatorVisible || !ShouldShowShadow)
        {
            return null;
        }

        return AnimatorInflater.LoadStateListAnimator(Context, Resource.Animator.ci_raise_anim_tab_header);
    }

    private void AddUnreadInboxViewToRelativeLayout(UnreadInboxCampaignsView unreadInboxCampaignsView,
        RelativeLayout relativeLayout)
    {
        var layoutParamsForAddedView = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent,
            ViewGroup.LayoutParams.MatchParent);
        relativeLayout.AddView(unreadInboxCampaignsView, layoutParamsForAddedView);
    }

    private void AddUnreadInboxViewToConstraintLayout(UnreadInboxCampaignsView unreadInboxCampaignsView,
        ConstraintLayout constraintLayout)
    {
        constraintLayout.AddView(unreadInboxCampaignsView);
        // Cloning copies the current constraints of all children, so applying the set keeps the
        // other views' layout.
        var constraintSet = new ConstraintSet();
        constraintSet.Clone(constraintLayout);

        constraintSet.ConstrainWidth(unreadInboxCampaignsView.Id, ZeroWidth);
        constraintSet.ConstrainHeight(unreadInboxCampaignsView.Id, ZeroWidth);
        constraintSet.Connect(unreadInboxCampaignsView.Id, ConstraintSet.Start, ConstraintSet.ParentId,
            ConstraintSet.Start);
        constraintSet.Connect(unreadInboxCampaignsView.Id, ConstraintSet.End, ConstraintSet.ParentId,
            ConstraintSet.End);
        constraintSet.Connect(unreadInboxCampaignsView.Id, ConstraintSet.Top, ConstraintSet.ParentId,
            ConstraintSet.Top);
        constraintSet.Connect(unreadInboxCampaignsView.Id, ConstraintSet.Bottom, ConstraintSet.ParentId,
            ConstraintSet.Bottom);
        constraintSet.SetTranslationZ(unreadInboxCampaignsView.Id, UnreadInboxCampaignsViewTranslationZ);
        constraintSet.ApplyTo(constraintLayout);
    }

    private void CreateLoadingIndicatorView()
    {
        // When busy-state binding is off, LoadingView stays null.
        if (!ShouldBindForBusyState)
        {
            return;
        }

        if (FragmentView is not ViewGroup root)
        {
            return;
        }

        // A scroll view accepts a single direct child, so the overlay cannot be added and an
        // exception is thrown instead.
        if (root is ScrollView or NestedScrollView)
        {
            throw CiException<InvalidOperationException>.WithMessage(
                $"{root.GetType().Name} supports only one direct child," +
                $" therefore {nameof(LoadingIndicatorView)} cannot be attached," +
                $" please use another view group type as a root view for {GetType().Name}.");
        }

        var defaultTabElevation = Resources.GetDimensionPixelSize(Resource.Dimension.ci_tab_elevation);
        // If ci_tab_elevation were 4 px, the loading view would get elevation 5 over the toolbar
        // or 3 below it.
        var elevationTick = ShouldBusyLayerBeOverToolbar ? defaultTabElevation + ElevationTick : defaultTabElevation - ElevationTick;

        LoadingView = new LoadingIndicatorView(Context, LoadingViewBindingContext)
        {
            Id = View.GenerateViewId(), Elevation = elevationTick
        };

        // Added as the root's last child at full size so it covers the content.
        root.AddView(LoadingView, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
        
        // LoadingViewBindingContext lets a subclass bind the loading view to another context.
        if (ShouldBindLoadingView)
        {
            LoadingView.Bind();
        }
    }

    private void StartObservers()
    {
        foreach (var observer in _observers)
        {
            observer.Start(ViewModel.Messenger);
        }
    }

    private void StopObserversOnDisappearing()
    {
        foreach (var observer in _observers)
        {
            if (observer.ShouldStopOnDisappearing)
            {
                observer.Stop();
            }
        }
    }

    private void StopObservers()
    {
        foreach (var observer in _observers)
        {
            observer.Stop();
        }
    }

    private void BindClientFinancialOverview()
    {
        // The header is looked up inside its overview root; a missing root or header leaves _cfo
        // null and nothing is bound.
        _cfo = FragmentView
            ?.FindViewById<ConstraintLayout>(Resource.Id.character_floor_overview_root)
            ?.FindViewById<ClientFinancialOverviewHeaderView>(Resource.Id.clientFinancialOverviewHeaderView);

        if (_cfo != null)
        {
            if (Activity is CiActivity { } ciActivity)
            {
                ciActivity.BindClientFinancialOverview(_cfo);
            }
        }
    }

    /// <summary>
    /// Shared by OnDestroyView and Dispose, so every step tolerates fields that are already null or
    /// empty.
    /// </summary>
    private void ClearResourcesConnectedToView()
    {
        StopObservers();
        _observers.Clear();
        ViewsCache.Clear();

        LoadingView?.Dispose();
        LoadingView = null;

        UnreadInboxCampaignsView?.Dispose();
        UnreadInboxCampaignsView = null;
    }

    private void SetMenuItemsColor()
    {
        for (var i = 0; i < Menu.Size(); i++)
        {
            var menuItem = Menu.GetItem(i);
            // Falls back to the iconColor theme key when no MenuIconColor override is given.
            var menuIconColorName = string.IsNullOrEmpty(MenuIconColor) ? "iconColor" : MenuIconColor;
            menuItem.SetIconColor(ThemeRepositoryLocator.Repository[menuIconColorName].ToAndroidColor());
        }
    }

    private void SetColorsForToolbar()
    {
        AppBar?.SetBackgroundColor("navigationBarColor");
        Toolbar?.SetBackgroundColor("navigationBarColor");
        ToolbarSeparator?.SetBackgroundColor("underlineColor");

        // SrcAtop keeps the icon's shape and replaces its color with the theme's iconColor.
        var colorFilter = new PorterDuffColorFilter(
            ThemeRepositoryLocator.Repository["iconColor"].ToAndroidColor(), PorterDuff.Mode.SrcAtop);

        Toolbar?.NavigationIcon?.SetColorFilter(colorFilter);
    }
}

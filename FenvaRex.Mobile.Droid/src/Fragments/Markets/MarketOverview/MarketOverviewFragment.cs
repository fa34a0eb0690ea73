/*
 * Shows a market's detail screen whose layout depends on device orientation. In landscape it uses
 * a chart-only layout with no toolbar or bottom bar; in portrait it uses the full layout with
 * tabs, a direction selector and an options menu. InitializeViewFields wires the tab view and its
 * pager adapter, and Bind connects both to TabsPO. A TabBar PropertyChanged handler builds each
 * newly selected tab's content and re-evaluates rotation. AdjustForTab runs on resume and on every
 * tab change, and allows landscape only while a market-details tab is selected.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Android.Content.Res;
using Android.Views;
using FenvaRex.Mobile.Core.Enums.Spotlight;
using FenvaRex.Mobile.Core.Spotlight.Orchestrators.Abstractions;
using FenvaRex.Mobile.Droid.Adapters.Transactions.TradeV2;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Controls.App.TabView;
using FenvaRex.Mobile.Droid.Extensions.SpotlightPOHolderExtensions;
using FenvaRex.Mobile.Droid.Fragments.Base;
using FenvaRex.Mobile.Droid.Fragments.Interfaces;
using FenvaRex.Mobile.Droid.Utilities;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.MarketDetails;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.UILibrary;
using FenvaRex.Mobile.Core.PresentationObjects.Spotlight;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Resource = FenvaRex.Mobile.Droid.Resource;
using FenvaRex.Mobile.Core.Models.Common.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces;
using AndroidX.AppCompat.Widget;

namespace FenvaRex.Mobile.Droid.Fragments.Markets.MarketOverview;

[
    CiDetailPresentation(typeof(ShellViewModel),
    Resource.Id.shell_details_content_holder,
    popBackStack: MvxPopBackStack.BackToArgument,
    AddToBackStack = true)
]
public class MarketOverviewFragment : AsyncFragmentBase<MarketOverviewViewModel>, IHandleBackButtonPressed, View.IOnLongClickListener
{
    /// <summary>
    /// The favourite-icon binding is registered under this key, so BindFavouriteMenu can clear the
    /// earlier binding before adding a new one.
    /// </summary>
    private const string FavouriteMenuItemKey = nameof(FavouriteMenuItemKey);
    /// <summary>
    /// OnCreateView overwrites this before it calls base.OnCreateView, so FragmentId returns the
    /// layout chosen for the current orientation.
    /// </summary>
    private int _fragmentId = Resource.Layout.fragment_market_overview;
    private bool _isBottomBarVisible = true;

    private IMenuItem? _favouriteMenuItem;
    private CiMarketDirectionSegmentedControlView _marketDirectionSelection;
    private FixedWidthTabView _marketOverviewTabs;
    private MarketOverviewViewPagerAdapter? _marketOverviewTabsAdapter;

    protected override bool ShouldDelayOnInflated => false;
    protected override int FragmentId => _fragmentId;
    protected override string TitleBindingText => "Text Market.Name";
    protected override int? MenuResourceId => Resource.Menu.market_description_top_menu;
    protected override int FragmentContentViewId => Resource.Layout.fragment_content_market_overview;
    protected override bool IsBottomBarVisible => _isBottomBarVisible;
    protected override bool ShouldBindForBusyState => false;

    public bool TryHandleBackButton()
    {
        var configuration = Resources?.Configuration;

        // In landscape the back press is reported as handled and a toast asks the user to rotate,
        // so this screen is not left while sideways.
        if (configuration?.Orientation == Orientation.Landscape)
        {
            Android.Widget.Toast.MakeText(Activity, ViewModel.LocalizationProvider[nameof(Localization.Resources.JsonResource.RotateDeviceToPortraitToGoBack)], Android.Widget.ToastLength.Short)?.Show();
            return true;
        }

        // In portrait, the result comes from whether a running spotlight could be finished.
        return TryFinishSpotlight();
    }

    public override bool CanShowSpotlight() => base.CanShowSpotlight() && !SpotlightInteractor.HasBeenShown(SpotlightScreen.ProductPage);

    public override async Task<SpotlightOrchestratorBase> ShowSpotlightIfNeeded(View root)
    {
        await Task.Delay(500);//pending this delay, ButtonFullScreenChart is not displayed yet.

        // Visibility and the already-shown flag are checked after the wait, so changes made during
        // the delay are taken into account.
        if (!CanShowSpotlight())
        {
            return null;
        }

        var buttonFullScreenChart = root.FindViewById<CiButton>(Resource.Id.button_full_screen_chart).SetSpotlightPayload(SpotlightPOs.ProductPage.MaximizeChart);

        // Visibility is passed as a lambda, so the interactor reads the current value each time
        // instead of a value captured now.
        return SpotlightDroidInteractor.ShowSpotlightIfNeeded(SpotlightScreen.ProductPage, () => IsVisible, buttonFullScreenChart);
    }

    public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
    {
        var configuration = Resources?.Configuration;

        // The layout, toolbar and bottom-bar choices must be made before base.OnCreateView, which
        // reads FragmentId and IsBottomBarVisible through the overrides.
        if (configuration?.Orientation == Orientation.Landscape)
        {
            AllowLandscapeMode();

            _fragmentId = Resource.Layout.fragment_market_overview_chart_landscape;

            ShouldCreateToolbar = false;
            _isBottomBarVisible = false;
        }
        else
        {
            _fragmentId = Resource.Layout.fragment_market_overview;

            ShouldCreateToolbar = true;
            _isBottomBarVisible = true;
        }

        base.OnCreateView(inflater, container, savedInstanceState);

        // The options menu is only enabled in portrait, because the landscape layout creates no
        // toolbar.
        if (configuration?.Orientation == Orientation.Portrait)
        {
            HasOptionsMenu = true;
        }

        return FragmentView;
    }

    public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
    {
        base.OnCreateOptionsMenu(menu, inflater);
        // The first menu item is treated as the favourite item, so its position in
        // market_description_top_menu matters.
        _favouriteMenuItem = menu.GetItem(0);
        BindFavouriteMenu();
    }

    public override bool OnOptionsItemSelected(IMenuItem item)
    {
        if (item.ItemId == Resource.Id.market_overview_bell_menu_action)
        {
            ViewModel.AddToWatchlistViewModelCommand.Execute();
        }

        if (item.ItemId == Resource.Id.market_overview_action_show_more)
        {
            ViewModel.MarketOverviewShowMoreActionsMenuCommand.Execute();
        }

        // Both custom actions still fall through to the base handler, and its result is returned.
        return base.OnOptionsItemSelected(item);
    }

    public override void OnResume()
    {
        base.OnResume();

        // The rotation rule for the currently selected tab is re-applied on each resume.
        AdjustForTab();

        // The spotlight is only attempted when no InitialScreen value was supplied.
        if (!ViewModel.InitialScreen.HasValue)
        {
            ShowSpotlight();
        }

        if (FragmentView is CiExtendedChartView chartView)
        {
            // The chart presentation object is initialized before the chart view is told it
            // appeared. This applies only when the root view is a chart view.
            ViewModel.FullscreenChartPO.Initialize();
            chartView.ViewDidAppear();
        }
    }

    public override void OnPause()
    {
        base.OnPause();

        if (FragmentView is CiExtendedChartView chartView)
        {
            chartView.ViewDidDisappear();
        }
    }

    public override void OnDestroyView()
    {
        // The chart is told it disappeared again here before teardown, alongside the call made in
        // OnPause.
        if (FragmentView is CiExtendedChartView chartView)
        {
            chartView.ViewDidDisappear();
        }

        if (_marketOverviewTabs != null)
        {
            if (_marketOverviewTabs.TabBar != null)
            {
                // The handler is removed before disposal, and the field is then nulled.
                // AdjustForTab and AttachEvents check for null, so they skip the disposed tab
                // view.
                _marketOverviewTabs.TabBar.PropertyChanged -= TabBarOnPropertyChanged;
            }
            _marketOverviewTabs.Dispose();
            _marketOverviewTabs = null;
        }

        base.OnDestroyView();
    }

    protected override void LoadContentAsync()
    {
        var configuration = Resources?.Configuration;

        // In landscape the base content loading is skipped entirely; only portrait loads content.
        if (configuration?.Orientation == Orientation.Portrait)
        {
            base.LoadContentAsync();
        }
    }

    protected override void AttachEvents()
    {
        base.AttachEvents();

        if (_marketOverviewTabs?.TabBar != null)
        {
            // Removing the handler before adding it keeps exactly one subscription when
            // AttachEvents runs more than once.
            _marketOverviewTabs.TabBar.PropertyChanged -= TabBarOnPropertyChanged;
            _marketOverviewTabs.TabBar.PropertyChanged += TabBarOnPropertyChanged;
        }

        Toolbar?.SetOnLongClickListener(this);
    }

    protected override void DetachEvents()
    {
        base.DetachEvents();

        if (_marketOverviewTabs?.TabBar != null)
        {
            _marketOverviewTabs.TabBar.PropertyChanged -= TabBarOnPropertyChanged;
        }

        Toolbar?.SetOnLongClickListener(null);
    }

    public bool OnLongClick(View v)
    {
        // A long press on the toolbar opens the QA market tool for the current market id, or null
        // when there is none. Returning false leaves the long click unconsumed.
        QAMarketTools.ShowQAMarketTool(marketId: ViewModel?.Market?.Id);
        return false;
    }

    protected override void Bind(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<MvvmCross.Platforms.Android.Views.IMvxFragmentView<MarketOverviewViewModel>, MarketOverviewViewModel> set)
    {
        base.Bind(set);

        set.Bind(_marketDirectionSelection)
            .For(v => v.DataContext)
            .To(vm => vm.MarketDirectionSelection);

        set.Bind(_marketOverviewTabs)
            .For(v => v.TabsItemsSource)
            .To(vm => vm.TabsPO.CollectionItems);

        set.Bind(_marketOverviewTabs)
            .For(v => v.SelectedTab)
            .To(vm => vm.TabsPO.SelectedCollectionItem);

        // The pager adapter and the tabs bind to the same CollectionItems, so page i corresponds
        // to tab i.
        set.Bind(_marketOverviewTabs.ViewPagerAdapter)
            .For(v => v.ItemsSource)
            .To(vm => vm.TabsPO.CollectionItems);
    }

    protected override void InitializeViewFields()
    {
        base.InitializeViewFields();

        _marketDirectionSelection = FindViewById<CiMarketDirectionSegmentedControlView>(Resource.Id.market_direction_selection);

        _marketOverviewTabs = FragmentView!.FindViewById<FixedWidthTabView>(Resource.Id.popular_markets_screen_tabview);
        // The number of visible tabs is taken from the tab count at this moment; it is not updated
        // if the collection later changes size.
        _marketOverviewTabs!.MaxVisibleTabs = ViewModel.TabsPO.CollectionItems.Count;
        _marketOverviewTabs!.BindingContext = BindingContext as MvvmCross.Platforms.Android.Binding.BindingContext.IMvxAndroidBindingContext;


        _marketOverviewTabsAdapter = CreateViewPagerAdapter();


        // Setting the offscreen limit to the tab count asks the pager to retain every page instead
        // of recreating pages while swiping.
        _marketOverviewTabs.ViewPager!.OffscreenPageLimit = ViewModel.TabsPO.CollectionItems.Count;
        _marketOverviewTabs.ViewPager.OverScrollMode = OverScrollMode.Never;
        _marketOverviewTabs.ViewPagerAdapter = _marketOverviewTabsAdapter;
        _marketOverviewTabs.UseSmoothScrolling = false;
    }

    private void TabBarOnPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        // Only changes to SelectedItem matter; all other property notifications are ignored.
        if (e.PropertyName != nameof(Core.Models.Tabs.TabBar.SelectedItem))
        {
            return;
        }

        // The content for the newly selected tab is built on selection; for example, selecting
        // index 2 creates page 2's view.
        _marketOverviewTabsAdapter.CreateTabContentView(_marketOverviewTabs.TabBar.SelectedIndex);

        AdjustForTab();
    }

    private void AdjustForTab()
    {
        // When there is no tab bar, or the device is already in landscape, the current orientation
        // permission is left unchanged.
        if (_marketOverviewTabs?.TabBar is null || Resources?.Configuration?.Orientation == Orientation.Landscape)
        {
            return;
        }

        // For example, if the item at SelectedIndex 1 is an IMarketDetailsPO, landscape is
        // allowed. Moving to a tab of any other type locks the screen to portrait.
        if (ViewModel.TabsPO.CollectionItems[_marketOverviewTabs.TabBar.SelectedIndex] is IMarketDetailsPO)
        {
            AllowLandscapeMode();
        }
        else
        {
            AllowOnlyPortraitMode();
        }
    }

    private MarketOverviewViewPagerAdapter CreateViewPagerAdapter()
        => new(Context, BindingContext as MvvmCross.Platforms.Android.Binding.BindingContext.IMvxAndroidBindingContext);

    private void BindFavouriteMenu()
    {
        // The previous favourite binding is cleared first, so repeated OnCreateOptionsMenu calls
        // do not stack bindings on old menu items.
        this.ClearBindings(FavouriteMenuItemKey);

        this.CreateBindingSet<MarketOverviewFragment, MarketOverviewViewModel>()
            .Bind(_favouriteMenuItem)
                .For("MenuItemIcon")
                .To(vm => vm.IsMarketAddedToAnyWatchlist)
                .WithConversion<SOLRIRO.Watchlists.Application.Converters.IsMarketAddedToWatchlistDroidAssetConverter>()
            .ApplyWithClearBindingKey(FavouriteMenuItemKey);
    }
}

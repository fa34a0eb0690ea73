/*
 * Runs the app's main screen: a bottom navigation bar whose tabs come from a map of menu item ids
 * to child entries, plus spotlight overlays, frame metrics and a locale-change receiver. OnCreate
 * binds theme colors and flags from ShellViewModel, then builds one tab per map entry; the map is
 * filled when the one-time binding sets IsLimitedAccessMetaTraderUser, so the bindings must be
 * applied before the tab loop. Tab taps go through OnNavigationItemSelected, which navigates
 * through the view model and swaps the selected icons. UpdateBottomNavigationBar syncs the bar
 * when navigation starts elsewhere. OnResume and OnPause attach and detach the header subscription
 * and the back-stack handler as a pair.
 */
namespace FenvaRex.Mobile.Droid.Activities.App;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Google.Android.Material.BottomNavigation;
using Google.Android.Material.Navigation;
using Android.OS;
using Android.Runtime;
using Android.Views;
using NLog;
using System.Collections.Generic;
using System.Drawing;
using System;
using System.Linq;
using Controls.ClientFinancialOverview;
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Extensions.TaskExtensions;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Droid.BroadcastReceivers;
using FenvaRex.Mobile.Droid.Converters.Base;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Factories;
using FenvaRex.Mobile.Droid.Messenger.Observers.Shell;
using FenvaRex.Mobile.Droid.Models;
using FenvaRex.Mobile.Droid.Services.UI;
using FenvaRex.Mobile.Droid.Services.UI.Interfaces;
using FenvaRex.Mobile.Droid.Spotlight;
using FenvaRex.Mobile.Droid.UILibrary;
using FenvaRex.Mobile.Droid.Activities.Base;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Interfaces;

using FenvaRex.Mobile.Core.Common.Models;
using FenvaRex.Mobile.Core.Constants;

using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;

using FenvaRex.Mobile.Core.Messenger.Messages;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;

using FenvaRex.Mobile.Core.PresentationObjects.Interfaces;


using FenvaRex.Mobile.Core.Builders.Interfaces;

using FenvaRex.Mobile.Core.Factories.BuilderFactories.Interfaces;


using MvvmCross;
using MvvmCross.Binding.BindingContext;

using FenvaRex.Mobile.Core.Spotlight.Orchestrators.Abstractions;

using FenvaRex.Mobile.Core.Enums.Spotlight;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Menu;
using FenvaRex.Mobile.Core.Spotlight.Factories;
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using SOLRIRO.FenvaRex.Common.Extensions;
using SOLRIRO.Spotlight.Services;
using AndroidX.Fragment.App;
using FenvaRex.Mobile.Droid.Fragments.Base;
using Microsoft.Maui.ApplicationModel;

[Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustPan)]
[CiRootActivityPresentation]
[Register("fenvarex.mobile.droid.activities.ShellActivity")]
public class ShellActivity : ActivityBase<ShellViewModel>, IInjector<LocaleChangeBroadcastReceiver>, IInjector<IConfigService>, ISpotlightContainerProvider, IDroidSpotlightInteractor, BottomNavigationView.IOnNavigationItemSelectedListener, NavigationBarView.IOnItemSelectedListener, Android.Views.Window.IOnFrameMetricsAvailableListener
{
	/// <summary>
	/// Used only by TryUnregisterReceiver, to log a failed unregistration.
	/// </summary>
	private static NLog.Logger AnotarLogger = NLog.LogManager.GetLogger(typeof(ShellActivity).FullName);

	/// <summary>
	/// Resolved in the constructor so OnCreate can check whether the app is initialized before
	/// base.OnCreate runs.
	/// </summary>
	private readonly IApplicationStateWatcher _applicationStateWatcher;

	private SpotlightOrchestratorBuilder _spotlightOrchestratorBuilder;
	private LocaleChangeBroadcastReceiver _localeChangeBroadcastReceiver;
	private IConfigService _configService;
	private BottomNavigationView _navigationView;
	private View _bottomBarShadowView;
	/// <summary>
	/// View model type of the tab whose selected icon is shown; OnNavigationItemSelected compares
	/// against it to skip a redundant icon swap.
	/// </summary>
	private Type _lastDisplayedTab;
	/// <summary>
	/// The item currently showing SelectedIconId; SetSelectedTabItem restores its normal icon
	/// before it moves the selection.
	/// </summary>
	private IMenuItem _selectedItem;
	private IBundleBuilderFactory _bundleBuilderFactory;
	private ITimerWrapperFactory _timerWrapperFactory;
	/// <summary>
	/// The tab whose child type is MenuViewModel, which carries the NIGO badge; null until OnCreate
	/// adds the menu items, so badge updates before then do nothing.
	/// </summary>
	private IMenuItem _menuSectionItem;
	private bool _isNIGO;
	private Color _badgeBackgroundColor;
	/// <summary>
	/// Keyed by menu item id; every lookup by ItemId expects the id to be present. It is replaced
	/// on each IsLimitedAccessMetaTraderUser set, but tabs that already exist are not rebuilt.
	/// </summary>
	private Dictionary<int, ChildMenuItem> _children;
	private bool _isLimitedAccessMetaTraderUser;
	/// <summary>
	/// Current orchestrator: created lazily by TryShowSpotlight or replaced by
	/// BuildAndStartIfNeeded, and set to null by AbortSpotlight.
	/// </summary>
	private SpotlightOrchestrator _spotlightOrchestrator;
	private FrameMetricsService _frameMetricsService;
	private ISpotlightInteractor _spotlightInteractor;

	public ShellActivity()
	{
		_applicationStateWatcher = Mvx.IoCProvider.Resolve<IApplicationStateWatcher>();
	}

	public override int SnackbarContainerId => Resource.Id.shell_snackbar_container_id;
	public override int SnackbarViewId => Resource.Id.snack_bar_view_id;
	public override int RootViewId => Resource.Id.shell_root_view_id;
	public int SpotlightContainerId => Resource.Id.shell_spotlight;
	public SpotlightContainer SpotlightContainer => FindViewById<SpotlightContainer>(SpotlightContainerId);

	public bool IsNIGO
	{
		get => _isNIGO;
		set
		{
			_isNIGO = value;
			// Re-applies the badge so it appears or hides when the bound flag changes.
			SetIsNIGOBadgeIfNeeded();
		}
	}

	public bool IsLimitedAccessMetaTraderUser
	{
		get => _isLimitedAccessMetaTraderUser;
		set
		{
			_isLimitedAccessMetaTraderUser = value;
			// The tab set depends on this flag, so the whole map is rebuilt for the new value.
			_children = ChildMenuItemFactory.Create(value);
		}
	}

	public Color BadgeBackgroundColor
	{
		get => _badgeBackgroundColor;
		set
		{
			_badgeBackgroundColor = value;
			// Recolors a visible badge when the theme color changes.
			SetIsNIGOBadgeIfNeeded();
		}
	}

	public override int FullscreenActionLayoutId => Resource.Id.shell_fullscreen_action_container;

	protected override int ActivityId => Resource.Layout.activity_shell;

	/// <summary>
	/// Returns true to let the bar show the item as selected, false to keep the previous selection.
	/// A navigation that fails synchronously therefore leaves the old tab highlighted.
	/// </summary>
	public bool OnNavigationItemSelected(IMenuItem item)
	{
		var selectedViewModelType = _children[item.ItemId].Type;
		// With no fragment yet, only icons and _lastDisplayedTab are updated and no navigation
		// starts.
		if (!SupportFragmentManager.Fragments.Any())
		{
			SetSelectedTabItem(item, selectedViewModelType);
			return true;
		}

		// The last fragment is taken as the visible one; tapping the tab it already shows does
		// nothing.
		if (SupportFragmentManager.Fragments.Last() is IFragmentBase currentFragmentBase &&
			currentFragmentBase.ViewModelType == selectedViewModelType)
		{
			return false;
		}

		var couldNavigate = NavigateIfPossible(selectedViewModelType);

		if (!couldNavigate)
		{
			return false;
		}

		// Example: tab A is selected and the user has gone deeper inside A. Tapping A navigates
		// back, but its icons are already right, so no swap is needed.
		if (_lastDisplayedTab == selectedViewModelType)
		{
			return true;
		}

		SetSelectedTabItem(item, selectedViewModelType);

		return true;
	}

	/// <summary>
	/// Aborts any running spotlight, then finds the tab whose type matches; -1 means no tab
	/// matches, and then the bar is left unchanged.
	/// </summary>
	public void UpdateBottomNavigationBar(Type selectedViewModel)
	{
		AbortSpotlight();

		var selectedItemId = -1;
		foreach (var (key, value) in _children)
		{
			if (value.Type == selectedViewModel)
			{
				selectedItemId = key;
				break;
			}
		}

		if (selectedItemId != -1 && _navigationView.SelectedItemId != selectedItemId)
		{
			void OnItemSelected(object sender, NavigationBarView.ItemSelectedEventArgs e)
			{
				SetSelectedTabItem(e.Item, selectedViewModel);
			}

			// Setting SelectedItemId would otherwise call OnNavigationItemSelected and navigate a
			// second time. The activity listener is detached, a temporary handler only updates
			// icons, and the activity is attached again afterwards.
			_navigationView.SetOnItemSelectedListener(null);
			_navigationView.ItemSelected += OnItemSelected;
			_navigationView.SelectedItemId = selectedItemId;
			_navigationView.ItemSelected -= OnItemSelected;
			_navigationView.SetOnItemSelectedListener(this);
		}
	}

	public void SetBottomBarVisibility(bool isVisible)
	{
		// The bar and its shadow are always shown or hidden together here; the active text style
		// is re-applied on each call.
		_navigationView.SetVisibilityIfNotNull(isVisible);
		_bottomBarShadowView.SetVisibilityIfNotNull(isVisible);
		// Disable pop out bold animation when item is selected
		_navigationView.SetItemTextAppearanceActiveBoldEnabled(false);
		_navigationView.ItemTextAppearanceActive = Resource.Style.BottomBarTextAppearance;
	}

	public void BindClientFinancialOverview(ClientFinancialOverviewHeaderView clientFinancialOverviewHeaderView)
	{
		var bindingSet = this.CreateBindingSet<ShellActivity, ShellViewModel>();
		bindingSet.Bind(clientFinancialOverviewHeaderView)
			.For(v => v.DataContext)
			.To(vm => vm.ClientFinancialOverviewHeaderPO);
		bindingSet.Apply();
	}

	public void TryShowSpotlight(IFragmentBase fragment)
	{
		// One orchestrator is reused across calls until AbortSpotlight clears it.
		_spotlightOrchestrator ??= new SpotlightOrchestrator(_timerWrapperFactory, _spotlightInteractor);
		_spotlightOrchestrator?.TryShowSpotlight(fragment);
	}

	public void AbortSpotlight()
	{
		_spotlightOrchestrator?.AbortSpotlight();
		// Cleared so the next TryShowSpotlight builds a fresh orchestrator and TryFinishSpotlight
		// returns false meanwhile.
		_spotlightOrchestrator = null;
	}

	public bool TryFinishSpotlight()
	{
		return _spotlightOrchestrator?.TryFinishSpotlight() ?? false;
	}

	public SpotlightOrchestratorBase ShowSpotlightIfNeeded(SpotlightScreen spotlightScreen,
		SpotlightScreen[] spotlightScreensToMarkAsShown, Func<bool> canStart, params View[] views)
	{
		// Uses the activity itself as container provider and passes the screens to mark as shown.
		return BuildAndStartIfNeeded(this, spotlightScreen, canStart, spotlightScreensToMarkAsShown, views);
	}

	public SpotlightOrchestratorBase ShowSpotlightIfNeeded(SpotlightScreen spotlightScreen, Func<bool> canStart,
		params View[] views)
	{
		return ShowSpotlightIfNeeded(this, spotlightScreen, canStart, views);
	}

	public SpotlightOrchestratorBase ShowSpotlightIfNeeded(ISpotlightContainerProvider spotlightContainerProvider,
		SpotlightScreen spotlightScreen, Func<bool> canStart, params View[] views)
	{
		// No screens to mark are passed here, so the builder gets null for them.
		return BuildAndStartIfNeeded(
			spotlightContainerProvider,
			spotlightScreen,
			canStart,
			views: views
		);
	}

	public void OnFrameMetricsAvailable(Window window,
		FrameMetrics frameMetrics,
		int dropCountSinceLastInvocation)
	{
		// Does nothing when frame metrics are disabled; the returned task is not awaited.
		_frameMetricsService?.OnFrameMetricsAvailable(window, frameMetrics, dropCountSinceLastInvocation)?.FireAndForget();
	}

	internal void SetBottomBarShadowVisibility(bool isVisible)
	{
		// Changes only the shadow and leaves the bar as it is.
		_bottomBarShadowView.SetVisibilityIfNotNull(isVisible);
	}

	protected override void OnCreate(Bundle bundle)
	{
		// we set null to bundle if an app is not initialized:
		// we need to drop weak activity reference to the app which caused issues with navigation
		// because creation of a first activity doesn't cause loading of an empty MvvmCross bundle with weak activity reference
		if (!_applicationStateWatcher.IsAppInitialized)
		{
			bundle = null;
		}

		base.OnCreate(bundle);

		// Runs after base.OnCreate, because its guard checks Window and the injected config
		// service.
		InitializeFrameMetricsService();
		InitializeSpotlightOrchestratorBuilder();

		_navigationView = FindViewById<BottomNavigationView>(Resource.Id.shell_bottom_navigation);
		_bottomBarShadowView = FindViewById<View>(Resource.Id.shell_bottom_bar_shadow);

		var bindingSet = this.CreateBindingSet<ShellActivity, ShellViewModel>();
		bindingSet.Bind(Root)
			.For("BackgroundColor")
			.To(vm => vm.ThemeRepository["primaryBackgroundColor"])
			.WithConversion<PlatformColorConverter>(null);
		bindingSet.Bind(_navigationView)
			.For("BackgroundColor")
			.To(vm => vm.ThemeRepository["shellViewNavigationBarColor"])
			.WithConversion<PlatformColorConverter>(null);
		bindingSet.Bind(_navigationView)
			.For("ItemsTint")
			.To(vm => vm.ThemeRepository);
		bindingSet.Bind(this)
			.For(v => v.BadgeBackgroundColor)
			.To(vm => vm.ThemeRepository["badgeBackgroundColor"]);
		bindingSet.Bind(this)
			.For(v => v.IsNIGO)
			.To(vm => vm.IsNIGO);
		// OneTime: the flag is read once, so later view model changes never rebuild the tab set.
		bindingSet.Bind(this)
			.For(v => v.IsLimitedAccessMetaTraderUser)
			.To(vm => vm.IsLimitedAccessMetaTraderUser)
			.OneTime();
		bindingSet.Apply();

		// Each entry adds one menu item whose id is the map key; the title is the localized text
		// for the type's TabBarTitle key, and that key is null when the attribute is absent.
		foreach (var (id, childMenuItem) in _children)
		{
			var iconId = childMenuItem.IconId;
			var menuItemTitleKey = childMenuItem.Type.GetAttribute<TabBarTitleAttribute>()?.TabBarTitleKey;
			var newMenuItem = _navigationView.Menu.Add(0, id, 0, ViewModel.LocalizationProvider[menuItemTitleKey]);

			newMenuItem?.SetIcon(iconId);

			if (childMenuItem.Type == typeof(MenuViewModel))
			{
				_menuSectionItem = newMenuItem;
			}
		}

		// Attached only after all items exist.
		_navigationView.SetOnNavigationItemSelectedListener(this);

		this.AttachFocusChangeListener();
		RegisterLocaleReceiver();
		// Receives the bundle after the null check, so a dropped bundle is dropped here too.
		Platform.Init(this, bundle);

		// The bindings above may have set IsNIGO while _menuSectionItem was still null, so the
		// badge is applied again now that the item exists.
		SetIsNIGOBadgeIfNeeded();
	}

	protected override void OnResume()
	{
		base.OnResume();
		Platform.OnResume(this);

		if (DataContext is ShellViewModel shellViewModel)
		{
			shellViewModel.ClientFinancialOverviewHeaderPO.Subscribe();
		}

		// Removed again in OnPause, so the handler is attached only while the activity is resumed
		// and is never added twice.
		SupportFragmentManager.BackStackChanged += SupportFragmentManagerOnBackStackChanged;
	}

	protected override void OnPause()
	{
		base.OnPause();

		if (DataContext is ShellViewModel shellViewModel)
		{
			shellViewModel.ClientFinancialOverviewHeaderPO.Unsubscribe();
		}

		SupportFragmentManager.BackStackChanged -= SupportFragmentManagerOnBackStackChanged;
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();

		// Teardown order: frame metrics, then the locale receiver, then the tab listener, then
		// dialogs opened for this activity.
		_frameMetricsService?.Clear(this);

		TryUnregisterReceiver();
		_navigationView.SetOnNavigationItemSelectedListener(null);
		Mvx.IoCProvider.Resolve<IDroidDialogService>().CloseDialogs(this);
	}

	void IInjector<LocaleChangeBroadcastReceiver>.Inject(LocaleChangeBroadcastReceiver service)
	{
		_localeChangeBroadcastReceiver = service;
	}

	void IInjector<IConfigService>.Inject(IConfigService service)
	{
		// Must arrive before OnCreate, or frame metrics stay off for this activity.
		_configService = service;
	}

	private void TryUnregisterReceiver()
	{
		try
		{
			// Unregistering a receiver that is not registered throws on Android; the exception is
			// logged at debug level so OnDestroy still finishes.
			UnregisterReceiver(_localeChangeBroadcastReceiver);
		}
		catch (Exception e)
		{
			AnotarLogger.DebugException("Method: 'Void TryUnregisterReceiver()'. Line: ~401. " + e.Message, e);
		}
	}

	private void RegisterLocaleReceiver()
	{
		// Listens only for system locale-change broadcasts.
		var filter = new IntentFilter(Intent.ActionLocaleChanged);
		RegisterReceiver(_localeChangeBroadcastReceiver, filter);
	}

	protected override IEnumerable<IMessageObserver> GetObservers()
	{
		foreach (var observer in base.GetObservers())
		{
			yield return observer;
		}

		// Adds a spotlight observer to the base observers, which react to user logout.
		yield return new UserLoggedOutSpotlightObserver(this);
	}

	private void SetIsNIGOBadgeIfNeeded()
	{
		if (_menuSectionItem == null)
		{
			return;
		}

		// Hides an existing badge without creating one; when the flag is set, GetOrCreateBadge
		// makes or reuses the badge and colors it.
		if (!IsNIGO)
		{
			_navigationView.GetBadge(_menuSectionItem.ItemId)?.SetVisible(false);
			return;
		}

		var badge = _navigationView.GetOrCreateBadge(_menuSectionItem.ItemId);
		badge.SetVisible(true);
		badge.BackgroundColor = BadgeBackgroundColor.ToInt();
	}

	private void SupportFragmentManagerOnBackStackChanged(object sender, EventArgs e)
	{
		if (DataContext is not ShellViewModel shellViewModel)
		{
			return;
		}

		// The last fragment in the list is taken as the current one; the header is subscribed
		// only when that fragment uses the shared toolbar id or no fragment is present.
		var currentFragment = SupportFragmentManager.Fragments.LastOrDefault();

		// || binds looser than &&, so this reads: (toolbar fragment using the shared toolbar id)
		// or (no fragment).
		if (currentFragment is IToolbarFragmentBase toolbarFragmentBase &&
			toolbarFragmentBase.ToolbarId == Resource.Id.toolbar		||
			currentFragment is null)
		{
			shellViewModel.ClientFinancialOverviewHeaderPO.Subscribe();
		}
		else
		{
			shellViewModel.ClientFinancialOverviewHeaderPO.Unsubscribe();
		}
	}

	private void SetSelectedTabItem(IMenuItem item, Type itemType)
	{
		// Both the old and the new item ids must be in _children, or the lookup throws.
		_selectedItem?.SetIcon(_children[_selectedItem.ItemId].IconId);

		_selectedItem = item;
		_selectedItem.SetIcon(_children[item.ItemId].SelectedIconId);
		_lastDisplayedTab = itemType;
	}

	private bool NavigateIfPossible(Type itemType)
	{
		// The reset message is published before navigation starts.
		ViewModel.Messenger.Publish(new SetViewModelToDefaultMessage(itemType, this));

		_bundleBuilderFactory ??= Mvx.IoCProvider.Resolve<IBundleBuilderFactory>();
		// The bundle carries DoNotUpdateBottomNavBar because the caller updates the tab icons
		// itself.
		var navigateTask = ViewModel.Navigate(itemType, _bundleBuilderFactory.Create()
			.Add(PresentationValues.DoNotUpdateBottomNavBar)
			.AddInvocationOrigin(InvocationOrigin.SpecificActionCode)
			.Build());

		// Only a task already completed with false counts as failure; a task still running is
		// treated as success even if it fails later.
		if (navigateTask.IsCompleted && !navigateTask.Result)
		{
			return false;
		}

		return true;
	}

	private SpotlightOrchestratorBase BuildAndStartIfNeeded(
		ISpotlightContainerProvider spotlightContainerProvider,
		SpotlightScreen spotlightScreen,
		Func<bool> canStart,
		SpotlightScreen[] spotlightScreensToMarkAsShown = null,
		params View[] views)
	{
		var spotlightOrchestrator = _spotlightOrchestratorBuilder.Build(
					spotlightContainerProvider: spotlightContainerProvider,
					spotlightScreen: spotlightScreen,
					screensToMarkAsShown: spotlightScreensToMarkAsShown,
					canStart: canStart,
					views: views);

		// A null from the builder keeps the previous orchestrator, which is then returned and may
		// itself be null.
		if (spotlightOrchestrator != null)
		{
			_spotlightOrchestrator = spotlightOrchestrator;
			_spotlightOrchestrator.Start();
		}

		return _spotlightOrchestrator;
	}

	private void InitializeFrameMetricsService()
	{
		// Frame metrics start only when the config is injected and enabled and both the main
		// looper and the window exist.
		if (_configService == null
			|| !_configService.AndroidFrameMetricsServiceEnabled
			|| Looper.MainLooper == null
			|| Window == null)
		{
			return;
		}

		_frameMetricsService = new FrameMetricsService();
		_frameMetricsService.Initialize(this);
	}

	private void InitializeSpotlightOrchestratorBuilder()
	{
		// Resolved once; the builder and the orchestrator made in TryShowSpotlight share the same
		// timer factory and interactor.
		_timerWrapperFactory ??= Mvx.IoCProvider.Resolve<ITimerWrapperFactory>();
		_spotlightInteractor ??= Mvx.IoCProvider.Resolve<ISpotlightInteractor>();

		_spotlightOrchestratorBuilder = new SpotlightOrchestratorBuilder(
			timerWrapperFactory: _timerWrapperFactory,
			spotlightInteractor: _spotlightInteractor);
	}
}

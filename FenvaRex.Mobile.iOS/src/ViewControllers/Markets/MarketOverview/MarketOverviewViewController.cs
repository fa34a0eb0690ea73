/*
 * Market overview screen that builds its layout in code: a market direction selector under the tab
 * header, then a fixed-width tab strip fed from the view model's tab items. Layout and navigation
 * bar items are set up in BeforeBinding, before bindings apply. On the first appearance only, a
 * spotlight check is queued. If the tooltip source sits inside the title, the check subscribes
 * weakly to interaction requests. On the next request it drops that subscription and selects a
 * spotlight type when the client has a position.
 */
using System;
using System.Linq;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.MarketDetails;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.UILibrary.TabViews;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using FenvaRex.Mobile.iOS.ViewControllers.Base.BarButtons;
using FenvaRex.Mobile.Shared.Abstractions.Services;
using CoreGraphics;
using Cirrious.FluentLayouts.Touch;
using Microsoft.Practices.ServiceLocation;
using MvvmCross.WeakSubscription;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.Markets.MarketOverview
{
	public class MarketOverviewViewController : ViewControllerBase<MarketOverviewViewModel>
	{
		private const string OutOfWatchlistImage = "Favourite_Star_Line";
		private const string MoreImage = "More_Vertical";
		/// <summary>
		/// Titles of 60 or more characters are placed on the left of the bar; see
		/// ShouldAddTitleToTheLeft.
		/// </summary>
		private const int LongTitleMinLength = 60;

		private UIBarButtonItem _moreButton;
		private UIBarButtonItem _favouriteButton;
		private CiMarketDirectionSegmentedControlView _marketDirectionSelection;
		private CiFixedWidthTabView _tabsView;

		private bool _isFirstRun = true;
		/// <summary>
		/// Replaced on each spotlight check and disposed as soon as one interaction request
		/// arrives.
		/// </summary>
		private IDisposable _showSpotlightIfNeededInteraction;

		/// <summary>
		/// For example, a 60-character title returns true and a 59-character title returns false;
		/// TitleLabel.Text must not be null when this is read.
		/// </summary>
		protected override bool ShouldAddTitleToTheLeft => TitleLabel.Text.Length >= LongTitleMinLength;

		public override void ViewWillAppear(bool animated)
		{
			base.ViewWillAppear(animated);

			// Set on every appearance rather than once, so the default style is applied whenever
			// this screen comes back.
			OverrideStatusBarStyle(UIStatusBarStyle.Default);
		}

		public override void ViewWillTransitionToSize(CGSize toSize, IUIViewControllerTransitionCoordinator coordinator)
		{
			// When something is presented over this screen, its view is added into this
			// controller's view and laid out before the base transition runs.
			if (PresentedViewController?.View != null)
			{
				View.AddSubview(PresentedViewController.View);

				View.LayoutIfNeeded();
			}

			base.ViewWillTransitionToSize(toSize, coordinator);
		}

		public override void ViewDidAppear(bool animated)
		{
			base.ViewDidAppear(animated);

			// Runs only once per controller instance; later appearances skip the spotlight
			// check.
			if (_isFirstRun)
			{
				// The flag is cleared on the next line regardless of what the check decides, so
				// later appearances never queue it again.
				DispatchOnMainThread(ShowSpotlightIfNeeded);

				_isFirstRun = false;
			}
		}

		public override void ViewDidDisappear(bool animated)
		{
			base.ViewDidDisappear(animated);
		}

		protected override void Bind(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<MvvmCross.Binding.BindingContext.IMvxBindingContextOwner, MarketOverviewViewModel> set)
		{
		}

		protected override void BeforeBinding()
		{
			// Layout comes first and reads ViewModel.MarketDirectionTabVisible and TabItems, so
			// the view model must already be set when this runs.
			CreateLayout();
			SetNavigationBarButtons();
		}

		private void CreateLayout()
		{
			_marketDirectionSelection = new CiMarketDirectionSegmentedControlView()
				.Setup(control =>
				{
					control.ParentTable = null;
					// Falls back to Buy when there is no view model or it has no direction.
					control.IsSelected = ViewModel?.MarketDirection ?? MarketDirection.Buy;
				});

			_tabsView = new CiFixedWidthTabView();
			// Turned off so the fluent constraints below govern the tab strip instead of
			// autoresizing constraints.
			_tabsView.TranslatesAutoresizingMaskIntoConstraints = false;

			View.AddSubviews(
				_marketDirectionSelection,
				_tabsView);

			// 36 points when the direction tab is visible, otherwise 0, which collapses the
			// selector so the tab strip's top meets the tab header's bottom directly.
			var segmentedControlHeight = ViewModel.MarketDirectionTabVisible ? 36 : 0;

			View.AddConstraints(
				_marketDirectionSelection.Height().EqualTo(segmentedControlHeight),
				_marketDirectionSelection.Top().EqualTo().BottomOf(TabHeaderContainerView),
				_marketDirectionSelection.Left().EqualTo().LeftOf(View),
				_marketDirectionSelection.Right().EqualTo().RightOf(View));
			// The tab strip is a fixed 44 points high and hangs from the selector's bottom, so it
			// moves with the selector's height.
			View.AddConstraints(
				_tabsView.Height().EqualTo(44),
				_tabsView.Top().EqualTo().BottomOf(_marketDirectionSelection),
				_tabsView.Left().EqualTo().LeftOf(View),
				_tabsView.Right().EqualTo().RightOf(View)
			);

			_tabsView.OnSelectedItemChanged += TabsCollectionSourceOnSelectedItemChanged;
			_tabsView.ItemMaxWidth = 150.0;
			_tabsView.ItemRegularLabelFont = UIFont.FromName(FontNames.CiCapitalMarketsSansSerifWebRegular, 14.0).ScaleForDynamicSize();
			_tabsView.ItemSelectedLabelFont = UIFont.FromName(FontNames.CiCapitalMarketsSansSerifWebBold, 14.0).ScaleForDynamicSize();
			// Only assigned when empty, so an items source set earlier is kept.
			if (_tabsView.ItemsSource == null)
			{
				_tabsView.ItemsSource = ViewModel.TabItems;
			}
			_tabsView.BackgroundColor = CiColor.MenuBackground.ToNativeColor();
			_tabsView.IndicatorColor = CiColor.BadgesPrimaryTint.ToNativeColor();
		}

		private void TabsCollectionSourceOnSelectedItemChanged(object sender, EventArgs e)
		{
		}

		private void ShowSpotlightIfNeeded()
		{
			// Returns without subscribing unless the tooltip source rectangle lies fully inside
			// the title label's frame in absolute coordinates.
			if (!TitleLabel.
				GetAbsoluteFrame().
				Contains(SpotlightGlobals.Instance.TooltipSource.Rect))
			{
				return;
			}

			// Any earlier subscription is disposed first, so repeated checks keep at most one live
			// handler.
			_showSpotlightIfNeededInteraction?.Dispose();
			// A weak subscription, so the interaction source does not keep this controller alive.
			_showSpotlightIfNeededInteraction =
				ServiceLocator.
					Current.
					Interaction.
					InteractionRequested.
					WeakSubscribe((s, e) => ShowSpotlightIfNeededRequested());
			ServiceLocator
				.Current
				.Interaction
				.Decide
				.ExecuteIfConditionSatisfied(SpotlightGlobals.SpotlightIsTouchable, GoToSpotlightPropertyIsTouchableTrigger.Default);
		}

		private void ShowSpotlightIfNeededRequested()
		{
			// One-shot: the subscription is dropped on the first request, so later requests do
			// nothing here.
			_showSpotlightIfNeededInteraction?.Dispose();
			SpotlightGlobals
				.ExecuteIfClientHasPosition(() =>
					SpotlightGlobals
						.Instance
						.SpotlightTypeToShow = SpotlightType.MarketOverviewLongNameSliderNotAtRightEnd);
		}

		private void SetNavigationBarButtons()
		{
			// Any right bar items are cleared first; the more and favourite items are then looked
			// up by image name from the shared BarButtonItemList.
			NavigationItem.SetRightBarButtonItems(null, animated: false);
			_moreButton = BarButtonItemList.Instance.GetBarButtonItem(MoreImage);
			_favouriteButton = BarButtonItemList.Instance.GetBarButtonItem(OutOfWatchlistImage);
			NavigationItem.SetHidesBackButton(false, animated: false);
		}
	}
}

/*
 * Runs the price alerts tab. A PriceAlertsView shows the alert list bound to PriceAlertItems, and
 * its reload requests are passed on to the view model's RefreshDataCommand. A custom "more" button
 * in the navigation bar logs an analytics event, then opens a contextual menu whose single item
 * runs NewPriceAlertCommand. ViewDidAppear reads that button back from NavigationItem to put it
 * first in the accessibility order.
 */
#region using

using FenvaRex.Mobile.Core.Analytics;
using FenvaRex.Mobile.Core.Localisation;
using FenvaRex.Mobile.Core.ViewModels.PriceAlerts;
using FenvaRex.Mobile.iOS.Constants;
using FenvaRex.Mobile.iOS.Controllers.Transactions;
using FenvaRex.Mobile.iOS.Controls.PriceAlerts;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.UILibrary.TableView.Extensions;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using FenvaRex.Mobile.iOS.Views;
using FenvaRex.Mobile.Shared.Abstractions.AppInfo;
using Foundation;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Presenters.Attributes;
using UIKit;

#endregion

namespace FenvaRex.Mobile.iOS.ViewControllers.PriceAlerts
{
    /// <summary>
    /// Registers the screen as a bottom tab with line and solid alert icons, a localised tab name
    /// and a fixed accessibility identifier.
    /// </summary>
    [MvxTabPresentation(
        TabName = nameof(LocalisationTokens.PriceAlertsTitle),
        TabIconName = "Alerts_Line",
        TabSelectedIconName = "Alerts_Solid",
        ViewModelType = typeof(PriceAlertsViewModel),
        TabAccessibilityIdentifier = "BottomTabPriceAlerts")]
    public class PriceAlertsViewController : DetailViewControllerBase<PriceAlertsViewModel>
    {
        /// <summary>
        /// The image name is resolved with UIImage.FromBundle each time the navigation buttons are
        /// built.
        /// </summary>
        private static readonly string MoreImage = CiImages.MoreVertical;

        private UIBarButtonItem _contextualMenuButton;

        private PriceAlertsView _priceAlertsView;

        protected override bool ShouldBindTitle
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Opts in to restoring the previous animation state when the view disappears.
        /// </summary>
        protected override bool ShouldRestorePreviousAnimationStateOnDisappear
        {
            get
            {
                return true;
            }
        }

        public override void ViewDidAppear(bool animated)
        {
            base.ViewDidAppear(animated);

            // The null check skips the redisplay when there is no list view; otherwise
            // RedisplayElement is passed null rather than a particular element.
            if (_priceAlertsView != null)
            {
                _priceAlertsView.RedisplayElement(null);
            }

            // The right bar button's custom view, the more button, is placed in a new array ahead
            // of the view's own accessibility elements and assigned as this controller's
            // accessibility order.
            AccessibilityElements = new NSObject[]
                {
                    NavigationItem.RightBarButtonItem?.CustomView
                }
                .AddRangeToSetOrCreateNew(View.AccessibilityElements);
        }

        public override void ViewWillAppear(bool animated)
        {
            base.ViewWillAppear(animated);

            // A header relayout is requested with a 500 ms delay, and SetColourOfProfitValues runs
            // on every appearance.
            _priceAlertsView.RelayoutHeaderAsync(delayInMs: 500);

            SetColourOfProfitValues();
        }

        protected override void BeforeBinding()
        {
            base.BeforeBinding();

            // The busy binding is set up with no setBusy callback before the navigation buttons
            // are created.
            _priceAlertsView.BindBusy(setBusy: null);

            SetNavigationBarButtons();
        }

        protected override void Bind(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, PriceAlertsViewModel> set)
        {
            base.Bind(set);

            // Binds the view's PriceAlerts property by name; nameof keeps that name in step with
            // the property.
            set.Bind(_priceAlertsView)
                .For(nameof(_priceAlertsView.PriceAlerts))
                .To(vm => vm.PriceAlertItems);

            // Reload requests pass their elements straight to RefreshDataCommand. While ViewModel
            // is null the call is skipped.
            _priceAlertsView.ReloadAction = (reloadElements) => ViewModel?.RefreshDataCommand.Execute(reloadElements);
        }

        private void SetNavigationBarButtons()
        {
            var moreButton = new UIButton(UIButtonType.Custom);

            moreButton.SetImage(UIImage.FromBundle(MoreImage), UIControlState.Normal);

            // The custom button gets a fixed 38 by 30 frame, since it is wrapped in a bar button
            // item below.
            moreButton.Frame = new CoreGraphics.CGRect(0, 0, 38, 30);

            // Each tap logs the header-action analytics event before the menu opens, so the event
            // is recorded whether or not an item is chosen.
            moreButton.TouchUpInside += (s, e) =>
            {
                AnalyticsClient.TrackEvent(AnalyticsEvents.PriceAlerts.OnPriceAlertHeaderActionButtonTapped);

                UINavigationControllerContextualMenu.ShowMenu(
                   title: LocalisationService.Get(nameof(LocalisationTokens.PriceAlertsPromoHeaderMenuTitle)),
                   items: new[]
                   {
                       new ContextualMenuItem(LocalisationService.Get(nameof(LocalisationTokens.PriceAlertsPromoHeaderMenuItemSetAlert)), NewPriceAlertCommand)
                   });
            };

            // The wrapping item is kept in a field and set as the right bar button, where
            // ViewDidAppear later reads its custom view.
            _contextualMenuButton = new UIBarButtonItem(moreButton);

            NavigationItem.RightBarButtonItem = _contextualMenuButton;
        }
    }
}

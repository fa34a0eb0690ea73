/*
 * Drives the Markets tab, which has a search bar and a markets table, hides the navigation bar
 * while visible and restores it on leaving. On the first appearance it switches on the view
 * model's price updates, and on each appearance it animates visible swipeable cells back from
 * their quick-swipe state. The view model's spotlight interaction is subscribed when bound,
 * resubscribed on every appearance and unsubscribed on disappear. Its requests are deferred
 * through ConstraintThemeChangedNotifier and then build rounded SpotlightView overlays in
 * ViewSearchAndTags, resizing the search area per device layout.
 */
using System;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Libs.Logger;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.ViewCells;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using FenvaRex.Mobile.iOS.ViewControllers.Base.Interfaces;
using FenvaRex.Mobile.iOS.ViewControllers.MarketsSearchAndBrowse.TableViewSources;
using FenvaRex.Mobile.iOS.ViewControllers.MarketsSearchAndBrowse.TableViewSources.Base;
using FenvaRex.Mobile.iOS.Views;
using Foundation;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Presenters.Attributes;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.MarketsSearchAndBrowse
{
    [MvxTabPresentation(
        ViewModelType = typeof(MarketsSearchAndBrowseViewModel),
        TabName = "MarketsSearchAndBrowseTitle",
        TabIconName = "Markets_Line",
        TabSelectedIconName = "Markets_Solid",
        TabAccessibilityIdentifier = "BottomTabMarkets")]
    [Register("MarketsSearchAndBrowseViewController")]
    public partial class MarketsSearchAndBrowseViewController
        : ViewControllerBase<MarketsSearchAndBrowseViewModel>, ISubscribedTableViewHolder
    {
        /// <summary>
        /// Bound from the view model. Its Requested event triggers the spotlight flow, but only
        /// while the handler is attached.
        /// </summary>
        private ICiInteraction _showSpotlightIfNeededInteraction;
        /// <summary>
        /// Makes sure price updates are switched on once, at the first ViewDidAppear.
        /// </summary>
        private bool _appeared;

        public ICiInteraction ShowSpotlightIfNeededInteraction
        {
            set
            {
                // Subscribes as soon as the value is bound, so a request can be handled before the
                // first appearance.
                _showSpotlightIfNeededInteraction = value;
                _showSpotlightIfNeededInteraction.Requested += OnSpotlightIfNeededRequested;
            }
        }
        
        protected override bool ShouldBindTitle => false;

        protected override bool ShouldBindNavigationBarUnderline => false;

        #region Overrides

        public override void ViewWillAppear(bool animated)
        {
            base.ViewWillAppear(animated);
            // Attaches the spotlight handler again after it was detached on disappear.
            if (_showSpotlightIfNeededInteraction != null)
            {
                // Removing first keeps exactly one subscription, whether the setter already
                // attached it or ViewDidDisappear removed it, since removing an absent handler
                // from a C# event does nothing.
                _showSpotlightIfNeededInteraction.Requested -= OnSpotlightIfNeededRequested;
                _showSpotlightIfNeededInteraction.Requested += OnSpotlightIfNeededRequested;
            }
            this.HideNavigationBar(animated);
            // ResetCells is async void, so appearance continues without waiting for the cell
            // animations.
            ResetCells();            
        }

        public override void ViewWillDisappear(bool animated)
        {
            // Restores the navigation bar before the base call so the next screen gets it back.
            this.ShowNavigationBar(animated);
            base.ViewWillDisappear(animated);
        }

        public override void ViewDidDisappear(bool animated)
        {
            // Detached while the tab is hidden; ViewWillAppear attaches it again.
            _showSpotlightIfNeededInteraction.Requested -= OnSpotlightIfNeededRequested;
            base.ViewDidDisappear(animated);
        }

        public override void ViewDidAppear(bool animated)
        {
            if (!_appeared)
            {
                // Only ever set to true here; later appearances leave the value alone.
                ViewModel.PriceUpdatesServiceStatus = true;
                _appeared = true;
            }

            if (MarketsTableViewSource != null)
            {
                // Re-pointed to this controller on every appearance.
                MarketsTableViewSource.CurrentViewController = this;
            }

            base.ViewDidAppear(animated);
        }
        #endregion

        #region Base

        protected override void BeforeBinding()
        {
            if (MarketsTableViewSource == null)
            {
                // Created only when absent, so rebinding keeps the existing table source.
                MarketsTableViewSource = new MarketsTableViewSource(MarketsTableView);
            }
        }

        #endregion

        #region BindingContext

        protected override void Bind(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<MvvmCross.Binding.BindingContext.IMvxBindingContextOwner, MarketsSearchAndBrowseViewModel> set)
        {
            // Bind fields
            set.Bind(SearchView).To(vm => vm.SearchQuery);

            // Bind commands
            set.Bind(SearchView).For(v => v.SearchCommand).To(vm => vm.SearchCommand);
            // The search bar's cancel action goes back through the view model.
            set.Bind(SearchView).For(v => v.CancelCommand).To(vm => vm.GoBackCommand);
        }

        protected override void StyleViews(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<MvvmCross.Binding.BindingContext.IMvxBindingContextOwner, MarketsSearchAndBrowseViewModel> set)
        {
            base.StyleViews(set);
        }

        #endregion

        #region Event Handlers

        private void OnSpotlightIfNeededRequested(object sender, EventArgs e)
        {
            // Defers the spotlight work through the notifier's delayed update rather than building
            // views inside the event.
            ConstraintThemeChangedNotifier.Instance.ApplyUpdateActionDelayed(ShowSpotlightIfNeeded);
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Logs entry, then for each visible cell runs a 0.5-second UIView animation that calls
        /// OpenWithQuickSwipe(false) and QuickSwipe(false), with the animation completion setting
        /// the shared completion source.
        /// </summary>
        private async void ResetCells()
        {
            SuspicionsLoggingService.Log("MarketsSearchAndBrowseViewController::ResetCells");
            var visibleCells = MarketsTableView.VisibleCells;
            var taskSource = new TaskCompletionSource<bool>();
            foreach (var item in visibleCells)
            {   
                SwipeableViewCell swipeableViewCell = item as SwipeableViewCell;
                UIView.Animate(0.5, () =>
                {
                    swipeableViewCell.OpenWithQuickSwipe(false);
                    swipeableViewCell.QuickSwipe(false);
                }, () => taskSource.TrySetResult(true));
                await taskSource.Task;
            }
        }
        
        private void ShowSpotlightIfNeeded()
        {
            // The null-coalescing turns a null anywhere in the chain into an empty string, so one
            // check covers a missing view model, spotlight, result or help text.
            var spotlightHelpContainer = ViewModel?.CurrentSpotlight?.Result?.HelpText ?? string.Empty;
            if (string.IsNullOrEmpty(spotlightHelpContainer))
            {
                return;
            }

            // Overlays are skipped unless the controller is focused.
            if (!this.IsFocused())
            {
                return;
            }

            // Search area height multiplier per layout type: 0.5 on iPad regular-by-regular and
            // 0.25 in the four other listed layouts.
            ConstraintSearchViewHeight
                .SetMultiplierConstraintWithThemeLayoutType(0.5f, ThemeLayoutType.IPadRegularByRegular);

            ConstraintSearchViewHeight
                .SetMultiplierConstraintWithThemeLayoutType(0.25f, ThemeLayoutType.IPhonePortraitByPortrait);

            ConstraintSearchViewHeight
                .SetMultiplierConstraintWithThemeLayoutType(0.25f, ThemeLayoutType.IPhoneLandscapeByLandscape);

            ConstraintSearchViewHeight
                .SetMultiplierConstraintWithThemeLayoutType(0.25f, ThemeLayoutType.IPadLandscapeByLandscape);

            ConstraintSearchViewHeight
                .SetMultiplierConstraintWithThemeLayoutType(0.25f, ThemeLayoutType.IPadPortraitByPortrait);

            // With AddingSpotlightToForm, a new SpotlightView is built from the help text and the
            // interaction; otherwise the existing SpotlightView is reused.
            var firstView = AddingSpotlightToForm ?
                new SpotlightView(
                        spotlightHelpContainer,
                        null,
                        _showSpotlightIfNeededInteraction)
                { TranslatesAutoresizingMaskIntoConstraints = false }
                : SpotlightView;

            if (SpotlightView == null)
            {
                return;
            }

            // Existing SpotlightView subviews are removed from measurements but stay in the view
            // hierarchy.
            foreach (UIView view in ViewSearchAndTags.Subviews)
            {
                if (view is SpotlightView)
                {
                    view.RemoveSpotlightFromMeasurements();
                }
            }

            if (AddingSpotlightToForm)
            {
                ViewSearchAndTags.AddSubview(firstView);
            }

            firstView.ClipsToBounds = true;
            firstView.Layer.CornerRadius = 8f;

            firstView.LinkConstraintToSpotlight();

            // A second overlay is always created and linked with true, unlike the first.
            var secondView = new SpotlightView(
                    spotlightHelpContainer,
                    null,
                    _showSpotlightIfNeededInteraction)
            { TranslatesAutoresizingMaskIntoConstraints = false };

            secondView.ClipsToBounds = true;
            secondView.Layer.CornerRadius = 8f;
            ViewSearchAndTags.AddSubview(secondView);
            secondView.LinkConstraintToSpotlight(true);

            // Applies the new constraints right away.
            ViewSearchAndTags.LayoutIfNeeded();
        }

        #endregion

        #region Outlets

        [Outlet]
        private NSLayoutConstraint ConstraintSearchViewHeight { get; set; }

        [Outlet]
        private UITableView MarketsTableView { get; set; }

        [Outlet]
        private CiSearchBar SearchView { get; set; }

        [Outlet]
        private UIView ViewSearchAndTags { get; set; }

        /// <summary>
        /// Disposes the four outlets and nulls them; repeated calls do nothing.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            if (ConstraintSearchViewHeight != null)
            {
                ConstraintSearchViewHeight.Dispose();
                ConstraintSearchViewHeight = null;
            }

            if (MarketsTableView != null)
            {
                MarketsTableView.Dispose();
                MarketsTableView = null;
            }

            if (SearchView != null)
            {
                SearchView.Dispose();
                SearchView = null;
            }

            if (ViewSearchAndTags != null)
            {
                ViewSearchAndTags.Dispose();
                ViewSearchAndTags = null;
            }
        }

        #endregion
    }
}

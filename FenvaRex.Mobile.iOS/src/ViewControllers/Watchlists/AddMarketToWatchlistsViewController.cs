/*
 * Presents a modal over the current context that lists the user's watchlists so a market can be
 * added to them. The table's height follows its content. It is set after load, on every layout
 * pass, and whenever key-value observation reports a ContentSize change, each time capped at the
 * screen height minus 200 points. The observer is registered in ViewWillAppear and removed in
 * ViewDidDisappear, so those two calls must stay paired. Done and New watchlist forward to
 * view-model commands, and a save spinner tracks SaveIsInProgress.
 */
using System;
using FenvaRex.Mobile.Core;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using FenvaRex.Mobile.iOS.Views;
using FenvaRex.Mobile.iOS.Views.Cells.Base;
using FenvaRex.Mobile.iOS.Views.Sources;
using CoreGraphics;
using Foundation;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Commands;
using MvvmCross.Platforms.Ios.Binding.Views;
using MvvmCross.Platforms.Ios.Presenters.Attributes;
using UIKit;
using SOLRIRO.Watchlists.Application.ViewModels;

namespace FenvaRex.Mobile.iOS.ViewControllers.Watchlists
{
    [MvxModalPresentation(ModalPresentationStyle = UIModalPresentationStyle.OverCurrentContext)]
    [Register(nameof(AddMarketToWatchlistsViewController))]
    public class AddMarketToWatchlistsViewController
        : ViewControllerBase<AddMarketToWatchlistsViewModel>
    {
        private const float AlphaPercentage = 0.5f;
        /// <summary>
        /// Points subtracted from the screen height to get the tallest the watchlist table may be.
        /// </summary>
        private const int MaxHeightSubtraction = 200;
        /// <summary>
        /// Extra point added to the content height, but only when the list fits under the cap.
        /// </summary>
        private const int SeparatorHeight = 1;

        /// <summary>
        /// Created in AfterLoad with the watchlist cell key; the field keeps a managed reference to
        /// the table's source.
        /// </summary>
        private MvxSimpleTableViewSource _source;

        #region UI elements
#pragma warning disable CS0649
        [Outlet] private UIView AlphaView { get; set; }
        [Outlet] private NSLayoutConstraint ConstraintWatchlistsViewHeight { get; set; }
        [Outlet] private UIView ContainerView { get; set; }
        [Outlet] private CiButton DoneButton { get; set; }
        [Outlet] private UIActivityIndicatorView LoadingActivityIndicator { get; set; }
        [Outlet] private CiButton NewWatchlistButton { get; set; }
        [Outlet] private UIActivityIndicatorView SaveActivityIndicator { get; set; }
        [Outlet] private UITableView TableViewWatchlists { get; set; }
        [Outlet] private UIView WatchlistBackgroundView { get; set; }
        [Outlet] private CiLabel WatchlistsLabel { get; set; }
        [Outlet] private UIView WatchlistsTopHeaderView { get; set; }
        [Outlet] private UIView WatchlistsView { get; set; }
#pragma warning restore CS0649
        #endregion

        #region Lifecycle

        public override void ViewDidLayoutSubviews()
        {
            base.ViewDidLayoutSubviews();
            // Recomputes the height on each layout pass, so the cap follows the current screen
            // bounds and the current content.
            SetConstraintHeight(TableViewWatchlists.ContentSize);
        }

        public override void ViewWillAppear(bool animated)
        {
            base.ViewWillAppear(animated);
            // Watches the table's content size so that rows added or removed through the binding
            // resize the list; ObserveValue handles each callback.
            TableViewWatchlists.AddObserver(this, new NSString(Constants.ContentSize), NSKeyValueObservingOptions.New, IntPtr.Zero);
        }

        public override void ViewWillDisappear(bool animated)
        {
            base.ViewWillDisappear(animated);
        }

        public override void ViewDidDisappear(bool animated)
        {
            base.ViewDidDisappear(animated);
            // Calling the removeObserver when you have not added it causes a crash
            try
            {
                // A new NSString with the same key path is enough here, because KVO matches
                // observers by observer and key path.
                TableViewWatchlists.RemoveObserver(this, new NSString(Constants.ContentSize));
            }
            catch { }
        }

        public override void AfterLoad()
        {
            base.AfterLoad();

            // Sets a first height from whatever the table holds before its source and rows exist;
            // later layout passes and KVO callbacks correct it.
            SetConstraintHeight(TableViewWatchlists.ContentSize);

            // The cell key picks the watchlist cell type that the source creates for each row.
            _source = new MvxSimpleTableViewSource(TableViewWatchlists, WatchlistViewCell.WatchlistViewCellKey);
            TableViewWatchlists.Source = _source;
        }

        public override void ObserveValue(NSString keyPath, NSObject ofObject, NSDictionary change, nint context)
        {
            // Only the ContentSize key path triggers a resize. Other notifications are ignored,
            // and base.ObserveValue is not called.
            if (keyPath?.ToString() == Constants.ContentSize)
            {
                SetConstraintHeight(TableViewWatchlists.ContentSize);
            }
        }
        #endregion

        protected override void BeforeBinding()
        {
            base.BeforeBinding();

            // Text, Available only after calling the base method.
            WatchlistsLabel.Text = Strings.AddTheToLabel(ViewModel.MarketName);
            NewWatchlistButton.Text = Strings.NewWatchlist;
            DoneButton.Text = Strings.Done;
        }

        protected override void Bind(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, AddMarketToWatchlistsViewModel> set)
        {
            base.Bind(set);

            // Done runs the save command; the spinner bound below shows while that save is in
            // progress.
            DoneButton.SetCommand(ViewModel.SaveCommand);
            NewWatchlistButton.SetCommand(ViewModel.NewWatchlistCommand);

            // Hidden is the inverse of SaveIsInProgress: while a save is in progress the spinner
            // is visible, otherwise it is hidden.
            set.Bind(SaveActivityIndicator)
                    .For(v => v.Hidden)
                    .To(vm => vm.SaveIsInProgress)
                    .WithConversion<BoolInverterValueConverter>();

            // Starts and stops the animation from the same flag, so visibility and animation
            // change together.
            set.Bind(SaveActivityIndicator)
                    .For(v => v.AnimatingVisibility())
                    .To(vm => vm.SaveIsInProgress);

            // Targets the table view's ItemsSource by string name, feeding it the view model's
            // Watchlists collection.
            set.Bind(TableViewWatchlists)
                    .For("ItemsSource")
                    .To(vm => vm.Watchlists);
        }

        /// <summary>
        /// Example on an 812-point screen: the cap is 612. Content of 300 gives a constant of 301,
        /// content of 700 gives 612, and content of exactly 612 still takes the first branch and
        /// gives 613.
        /// </summary>
        private void SetConstraintHeight(CGSize contentSize)
        {
            //Set a maximum height for the tableview.
            if (contentSize.Height <= (UIScreen.MainScreen.Bounds.Height - MaxHeightSubtraction))
            {
                ConstraintWatchlistsViewHeight.Constant = contentSize.Height + SeparatorHeight;
            }
            else
            {
                ConstraintWatchlistsViewHeight.Constant = UIScreen.MainScreen.Bounds.Height - MaxHeightSubtraction;
            }
        }

        #region Accessibility Identifiers

        protected override void SetupAccessibilityIdentifiers()
        {
            base.SetupAccessibilityIdentifiers();

            // Fixed identifiers let UI automation find the two buttons.
            DoneButton.AccessibilityIdentifier = AccessibilityIdentifiers.AddMarketToWatchlistsDoneButton;
            NewWatchlistButton.AccessibilityIdentifier = AccessibilityIdentifiers.AddMarketToWatchlistsNewWatchlistButton;
        }

        #endregion
    }
}

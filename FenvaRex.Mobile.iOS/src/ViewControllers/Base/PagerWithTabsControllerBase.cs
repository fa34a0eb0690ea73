/*
 * Pages one view controller per view model item horizontally, in a paging collection view placed
 * under the tab bar built by the base class. BeforeBinding creates the pager and its layout before
 * the base class lays out MainContent. It then hooks the layout's ItemChanged event so that
 * swiping sets the view model's SelectedItem. Bind reads the item source once and scrolls the
 * pager whenever SelectedIndex changes. While the screen is visible, an observer on the pager's
 * bounds moves the base class's selector view under the top-bar cell for the current page. The
 * item count is pushed into the layout and the no-items label at setup and again on each
 * ViewWillAppear.
 */
using System;
using System.Linq;
using FenvaRex.Mobile.Core;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interactions;
using FenvaRex.Mobile.Core.Logging;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.iOS.Common;
using FenvaRex.Mobile.iOS.Exceptions;
using FenvaRex.Mobile.iOS.UI.Extensions;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.Views.CollectionViewLayouts;
using FenvaRex.Mobile.Libs.Miscellaneous.Logging;
using FenvaRex.Mobile.Libs.Miscellaneous.Themes;
using FenvaRex.Mobile.Shared.Abstractions.Localization;
using FenvaRex.Mobile.Shared.Abstractions.Logging;
using Foundation;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Views;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.Base
{
    /// <summary>
    /// The view model must be both a ViewModelBase and a collection of TItem, because Source,
    /// SelectedItem and SelectedIndex drive the pager.
    /// </summary>
    public abstract class PagerWithTabsControllerBase<TViewModel, TItem> : TabsControllerBase<TViewModel> where TViewModel : ViewModelBase, ICollectionViewModel<TItem> where TItem : ICollectionItem
    {
        /// <summary>
        /// The collection view instance that will hold the controllers.
        /// </summary>
        private UICollectionView _controllersCollectionView;

        /// <summary>
        /// The collection view layout instance that will be used on the controllers collection view.
        /// </summary>
        private ControllersCollectionViewLayout _controllersCollectionViewLayout;

        /// <summary>
        /// The disposable subscription to the SizeF property on the content collection view bounds.
        /// </summary>
        private IDisposable _controllersBoundsChangeObserver;

        /// <summary>
        /// The disposable subscription to the SizeF property on the content collection view frame.
        /// </summary>
        private IDisposable _controllersFrameChangeObserver;

        /// <summary>
        /// Gets the controller hosted in the first visible cell by taking the first subview of its
        /// content view and that view's NextResponder. It then hands this controller, or null if
        /// none is found, to the subclass together with the selected item.
        /// </summary>
        public object Selected
        {
            get
            {
                var selectedViewController = _controllersCollectionView.VisibleCells.FirstOrDefault()?.ContentView.Subviews.FirstOrDefault()?.NextResponder as MvxViewController;

                return CreateOrRefreshViewController(ViewModel.SelectedItem, selectedViewController);
            }
        }

        /// <summary>
        /// Receives the item to show and, when one could be found, the controller already on
        /// screen; otherwise existingController is null.
        /// </summary>
        protected abstract MvxViewController CreateOrRefreshViewController(object item, MvxViewController existingController = null);

        /// <summary>
        /// Returning the pager here lets the base class's AddConstraints pin it below the gradient
        /// view.
        /// </summary>
        protected override UIView MainContent => _controllersCollectionView;

        protected PagerWithTabsControllerBase(string nibName) : base(nibName)
        {
        }

        public override void ViewWillAppear(bool animated)
        {
            base.ViewWillAppear(animated);

            // Both values are recomputed on every appearance, so a Source whose count changed
            // while the screen was hidden is reflected.
            IsNoItemsInfoVisible = ViewModel.Source.Count == 0;
            _controllersCollectionViewLayout.NumberOfItems = ViewModel.Source.Count;
        }

        public override void ViewDidAppear(bool animated)
        {
            base.ViewDidAppear(animated);

            // Disposing first keeps repeated appearances from stacking observers. Prior plus New
            // fires the callback both before and after each bounds change, and a scroll view's
            // bounds origin moves as it scrolls.
            _controllersBoundsChangeObserver?.Dispose();
            _controllersBoundsChangeObserver = _controllersCollectionView.AddObserver("bounds", NSKeyValueObservingOptions.New|NSKeyValueObservingOptions.Prior, ControllersCollectionViewBoundsObserver);
            _controllersCollectionView.LayoutIfNeededAnimated();
        }

        public override void ViewWillLayoutSubviews()
        {
            base.ViewWillLayoutSubviews();

            // Initialize if not yet done
            if (TopBarCollectionView.NumberOfItemsInSection(0) == 0)
            {
                // TopBarCollectionView will always need data even before Xamarin Bindings take effect
                TopBarCollectionView.ReloadData();
                TopBarCollectionView.LayoutIfNeededAnimated();
            }
        }

        public override void ViewWillDisappear(bool animated)
        {
            base.ViewWillDisappear(animated);

            // Stops observing while off screen. Nulling the field makes the next dispose in
            // ViewDidAppear a no-op.
            _controllersBoundsChangeObserver?.Dispose();
            _controllersBoundsChangeObserver = null;
        }

        protected override void BeforeBinding()
        {
            // The pager must exist and sit in HostViewForContent before base.BeforeBinding runs,
            // because the base constrains MainContent against that host view.
            _controllersCollectionViewLayout = new ControllersCollectionViewLayout();
            _controllersCollectionView = new UICollectionView(View.Frame, _controllersCollectionViewLayout)
            {
                BackgroundColor = UIColor.Clear,
                Delegate = new ControllersCollectionViewDelegate(),
            };
            HostViewForContent.AddSubview(_controllersCollectionView);

            base.BeforeBinding();

            // Out-of-range indices are ignored; for example, with 3 items a value of -1 or 3
            // leaves SelectedItem unchanged.
            _controllersCollectionViewLayout.ItemChanged += (sender, e) => { if (e.Value > -1 && e.Value < ViewModel.Source.Count) ViewModel.SelectedItem = ViewModel.Source[e.Value]; };
            _controllersCollectionViewLayout.NumberOfItems = ViewModel.Source.Count;
            _controllersCollectionView.ShowsHorizontalScrollIndicator = false;
            // Paging stops scrolling on whole page widths, which the bounds observer's rounding
            // relies on.
            _controllersCollectionView.PagingEnabled = true;
            _controllersCollectionView.TranslatesAutoresizingMaskIntoConstraints = false;
        }

        protected override void Bind(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, TViewModel> set)
        {
            base.Bind(set);
            // The Source reference is read once. Assigning a new collection later is not picked
            // up.
            set.Bind(_controllersCollectionView).For(v => v.BindItemsSource()).To(vm => vm.Source).OneTime();
            // Two-way coupling: ItemChanged sets SelectedItem, and SelectedIndex changes scroll
            // the pager.
            set.Bind(_controllersCollectionView).For(v => v.TargetFrameScrollToIndex()).To(vm => vm.SelectedIndex);
        }

        private void ControllersCollectionViewBoundsObserver(NSObservedChange obj)
        {
            var pageWidth = _controllersCollectionView.Bounds.Width;

            // A zero width occurs before layout and would make the division below meaningless.
            if (pageWidth > 0)
            {
                // Lays out the top bar first so that cell centres are current before they are
                // read.
                TopBarCollectionView.LayoutIfNeeded();

                // Rounds the offset to the nearest page. With a width of 375, an offset of 560
                // gives 1.49, so page 1, and 570 gives 1.52, so page 2. Math.Round uses banker's
                // rounding, so exactly 1.5 gives 2.
                var selectedIndex = (int)Math.Round((double)(_controllersCollectionView.ContentOffset.X / pageWidth));

                var selectedCell = TopBarCollectionView.CellForItem(NSIndexPath.FromItemSection(selectedIndex, 0));

                // CellForItem returns null for cells that are not on screen; the selector then
                // keeps its previous position.
                if (selectedCell != null)
                {
                    var selectorFrame = SelectorView.Frame;
                    // Centres the selector on the cell; with the 60-point selector width, X
                    // becomes the cell centre minus 30.
                    selectorFrame.X = selectedCell.Center.X - selectorFrame.Width / 2;
                    SelectorView.Frame = selectorFrame;
                }
            }
        }
    }
}

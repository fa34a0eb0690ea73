/*
 * Shows the view model's SmartSignals in a table inside a stack view that fills the root view. The
 * views are created in code, laid out in BeforeViewDidLoad and bound in Bind. Handlers for
 * scrolling and for cell display are attached in ViewWillAppear and detached in ViewWillDisappear.
 * Scrolling refreshes the disclaimer's visibility from IsDemoAccount. The first cell displayed
 * while a cache is configured for the smart signals key triggers a single scroll to the stored
 * position. _scrolledOnce is cleared when the controller leaves its parent, so the next time it is
 * shown that one-time scroll can happen again.
 */
using System;
using UIKit;
using Foundation;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using FenvaRex.Mobile.iOS.DataSources.TableSources.SmartSignals;
using MvvmCross.Binding.BindingContext;
using FenvaRex.Mobile.iOS.ViewControllers.Base.Interfaces;
using FenvaRex.Mobile.Core.Constants;

namespace FenvaRex.Mobile.iOS.ViewControllers.SmartSignals
{
    public partial class SmartSignalsViewController : ViewControllerBase<
    SmartSignalsViewModel>, ISubscribedTableViewHolder
    {
        /// <summary>
        /// Both views are created with the controller, so they exist before BeforeViewDidLoad adds
        /// and constrains them.
        /// </summary>
        private UIStackView _rootContainer = new UIStackView();
        private UITableView _smartSignalsTableView = new UITableView();

        /* NOTE:
         *  Temporarily adding scrolled once as delivering the correct scroll position that we have requested can be problematic.
         *  The issue seems to arise when binding the table view data source and reloading the table simultaneously this may be
         *      more of an MvvmCross issue, when using the ItemWillBeDisplayed event with the older versions of the
         *      MvvmCross code, this worked as normal. 
         */
        private bool _scrolledOnce;

        public SmartSignalsViewController() : base() { }

        public override void ViewWillAppear(bool animated)
        {
            base.ViewWillAppear(animated);
            // Attached on every appearance and detached on every disappearance, so handlers never
            // stack up across repeated visits.
            _smartSignalsTableView.Delegate.Scrolled += TableViewScrolled;
            _smartSignalsTableView.WillDisplayCell += ItemWillBeDisplayed;
        }

        public override void ViewWillDisappear(bool animated)
        {
            base.ViewWillDisappear(animated);
            _smartSignalsTableView.Delegate.Scrolled -= TableViewScrolled;
            _smartSignalsTableView.WillDisplayCell -= ItemWillBeDisplayed;
        }

        public override void DidMoveToParentViewController(UIViewController parent)
        {
            base.DidMoveToParentViewController(parent);

            if (parent is null)
            {
                // Resets to false only on removal from the parent. Merely hiding the view keeps
                // the flag, so returning to a controller that is still attached does not scroll
                // again.
                _scrolledOnce = default;
            }
        }

        protected override void BeforeViewDidLoad()
        {
            base.BeforeViewDidLoad();

            View.AddSubview(_rootContainer);
            // Matching width, height and both centres makes the stack view cover the whole root
            // view.
            this.AddConstraints(
                _rootContainer.WithSameWidthAndHeight(View),
                _rootContainer.WithSameCenterX(View),
                _rootContainer.WithSameCenterY(View)
            );

            _rootContainer.AddArrangedSubviews(_smartSignalsTableView);

            // Turned off so the stack view's arrangement constraints, not the autoresizing mask,
            // decide the table's frame.
            _smartSignalsTableView.TranslatesAutoresizingMaskIntoConstraints = false;

            _smartSignalsTableView.RegisterClassForCellReuse(typeof(SmartSignalTableViewCell), SmartSignalTableViewCell.Key);
        }

        protected override void Bind(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<MvvmCross.Binding.BindingContext.IMvxBindingContextOwner, SmartSignalsViewModel> set)
        {
            // Rows size themselves from their own constraints. The estimate only guides the
            // initial layout and the scroll indicator before real heights are measured.
            _smartSignalsTableView.RowHeight = UITableView.AutomaticDimension;
            _smartSignalsTableView.EstimatedRowHeight = AppSettings.SmartSignalsCardHeightEstimated;

            // Each SmartSignalViewModel is shown in a SmartSignalTableViewCell through
            // SmartSignalCellTemplate. A tap runs SelectedSmartSignal.
            set.Bind(_smartSignalsTableView)
               .WithDefaultItemTemplate<SmartSignalTableViewCell, SmartSignalViewModel, SmartSignalCellTemplate>()
               .WithClickCommand(x => x.SelectedSmartSignal)
               .For(tableView => tableView.ItemsSource)
               .To(viewModel => viewModel.SmartSignals);

            // ByInverting hides the disclaimer when IsDemoAccount is false, the same rule
            // UpdateDisclaimerView applies on scroll.
            set.Bind(this.InitSmartSignalsDisclaimerView()).For(v => v.Hidden).ByInverting().To(vm => vm.IsDemoAccount);
            // Besides TableViewScrolled, scroll events also run the view model's
            // ScrollSmartSignalsCommand.
            set.Bind(_smartSignalsTableView.Delegate).For(v => v.Scrolled).To(vm => vm.ScrollSmartSignalsCommand.Command);

            set.Bind(ViewModel).For(v => v.ContentChangedExplicitlyExecuteCallback).To(vm => vm.ChangedExplicitlyActionCommand.Command);
            set.Bind(ViewModel).For(v => v.ScrollToItemCommand).To(vm => vm.ChangedExplicitlyActionCommand.Command);
        }

        private void UpdateDisclaimerView()
        {
            DisclaimerView.Hidden = !ViewModel.IsDemoAccount;
        }

        private void TableViewScrolled(object sender, CoreGraphics.CGPoint e)
        {
            UpdateDisclaimerView();
        }

        private void ItemWillBeDisplayed(object sender, int e)
        {
            // Both conditions must hold: not yet scrolled since the controller was attached, and a
            // cache duration configured for SmartSignalsLocalCacheStorageKey.
            if (!_scrolledOnce && AppSettings.HasConfiguredCacheInMinutes(CacheKeys.SmartSignalsLocalCacheStorageKey))
            {
                InvokeOnMainThread(() =>
                {
                    // The stored position counts from one, so the index is position minus one. For
                    // example, a stored 3 scrolls to row 2 of section 0. A position outside the
                    // table is skipped.
                    var position = AppSettings.SmartSignalsExplicitScrollPosition;
                    if (position > 0 && position <= _smartSignalsTableView.NumberOfRowsInSection(0))
                    {
                        _smartSignalsTableView.ScrollToRow(NSIndexPath.FromRowSection(position - 1, 0), UITableViewScrollPosition.Top, UIView.AnimationsEnabled);
                    }
                });

                // Set even when the stored position is out of range, so later cells never retry
                // the scroll.
                _scrolledOnce = true;
            }
        }
    }
}

/*
 * Provides the shared base for transaction detail screens built around an options table that each
 * subclass supplies. During ViewDidLoad it creates a keyboard controller that adjusts that table's
 * content offset, using a 20-point offset. It also exposes the table's content height and
 * scroll-to-top to containers, and binds the title bar, back navigation, confirm button and
 * post-selection views to TransactionViewModelBase.
 */
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using UIKit;
using MvvmCross.Binding.BindingContext;
using FenvaRex.Mobile.iOS.UILibrary.Interfaces;
using MvvmCross.Plugin.Visibility;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.iOS.Extensions;
using FenvaRex.Mobile.iOS.Styles.Helpers;
using MvvmCross.Plugin.Color;
using FenvaRex.Mobile.CFDContractValues;
using FenvaRex.Mobile.iOS.Services.Keyboard.Controllers;
using FenvaRex.Mobile.iOS.WebView;
using FenvaRex.Mobile.DotNet.Standard.Extensions.TimeOut;
using FenvaRex.Mobile.iOS.ViewCells.Base;
using FenvaRex.Mobile.iOS.Services.Implementations;
using FenvaRex.Mobile.Core.Services;
using MvvmCross.Base;
using FenvaRex.Mobile.iOS.Styles;
using FenvaRex.Mobile.iOS.Constants;

namespace FenvaRex.Mobile.iOS.ViewControllers.Transactions
{
    public abstract class TransactionViewControllerBase<TViewModel> : DetailViewControllerBase<TViewModel>, IScrollableViewController, IContentSize
        where TViewModel : TransactionViewModelBase
    {
        /// <summary>
        /// Offset handed to the keyboard controller along with the options table.
        /// </summary>
        const int AboveKeyboardOffset = 20;

        KeyboardRevealViewByChangeContentOffsetController _keyboardRevealViewByController;

        /// <summary>
        /// Must return a live table by ViewDidLoad, because the keyboard controller and
        /// ContentHeight both read it.
        /// </summary>
        protected abstract UITableView OptionsTableView { get; }

        /// <summary>
        /// Forwards to the keyboard controller, which exists only after ViewDidLoad has run.
        /// </summary>
        public float KeyboardAttachedViewHeight
        {
            set => _keyboardRevealViewByController.KeyboardAttachedViewHeight = value;
        }

        /// <summary>
        /// The table's content height converted to float for the IContentSize contract.
        /// </summary>
        public float ContentHeight => (float)OptionsTableView.ContentSize.Height;

        protected override bool ShouldBindTitle => false;
        protected override bool ShouldBindBackground => false;

        public override void ViewDidLoad()
        {
            base.ViewDidLoad();

            _keyboardRevealViewByController = new KeyboardRevealViewByChangeContentOffsetController(this, OptionsTableView, AboveKeyboardOffset);
        }

        public override void ViewWillDisappear(bool animated)
        {
            // Drops the active validation alert when the screen is leaving.
            this.ActiveShowValidationWebViewAlert = null;
            base.ViewWillDisappear(animated);
        }

        public override void ViewWillAppear(bool animated)
        {
            // Extends the network status control by the status bar height before the base
            // appearance logic runs.
            this.NetworkStatusControl.SetYExtensionForHeight(AppSizing.StatusBarHeight);
            base.ViewWillAppear(animated);
        }

        /// <summary>
        /// Scrolling a zero-sized rect at the origin into view, animated, brings the table back to
        /// its top.
        /// </summary>
        public void ScrollToTop() => OptionsTableView.ScrollRectToVisible(new CoreGraphics.CGRect(0, 0, 0, 0), true);

        protected override void BeforeBinding()
        {
            // This class returns false for ShouldBindBackground, so this branch runs only in
            // subclasses that override it to true.
            if (ShouldBindBackground)
            {
                BackgroundView.UserInteractionEnabled = false;
            }
        }

        protected override void Bind(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, TViewModel> set)
        {
            set.Bind(TitleBarViewControl).For(cb => cb.Visible).To(vm => vm.IsTitleBarVisible);
            set.Bind(TitleLabel).For(t => t.Text).To(viewModel => viewModel.TitleBarText);
            set.Bind(NavigationView).For(cb => cb.Visible).To(vm => vm.IsBackNavigationVisible);
            set.Bind(NavigationLabel).For(t => t.Text).To(viewModel => viewModel.BackNavigationText);
            set.Bind(NavigationBackButton).For(cb => cb.Command).To(vm => vm.BackNavigationClick);
            set.Bind(SelectedItemsToolBarView).For(cb => cb.Visible).To(vm => vm.IsActiveItemsViewVisible);
            set.Bind(SelectTableView).For(cb => cb.Visible).To(vm => vm.IsActiveItemsListVisible);

            set.Bind(TitleLabel).For(otlView => otlView.Visible).To(vm => vm.IsTitleBarVisible);
            set.Bind(NavigationView).For(otlView => otlView.Visible).To(vm => vm.IsBackNavigationVisible);

            set.Bind(DoneButton).For(cb => cb.Command).To(vm => vm.ConfirmActionCommand);
            set.Bind(DoneButton).To(vm => vm.IsConfirmTradeActionEnabled);
            set.Bind(DoneButton).For(cb => cb.Title).To(vm => vm.ConfirmButtonText);

            set.Bind(SelectedItemsListView).For(s => s.BindThemedBackground()).To(vm => vm.Theme.BackgroundColor);
            set.Bind(SelectedItemsListView).For(s => s.BindTextColorPrimary()).To(vm => vm.Theme.TextColorPrimary);

            set.Bind(PostSelectedHeadingLabel).For(s => s.BindThemedBackground()).To(vm => vm.Theme.BackgroundColor);
            set.Bind(PostSelectedHeadingLabel).For(s => s.BindTextColorPrimary()).To(vm => vm.Theme.TextColorPrimary);
            // The top margins of the three post-selection views bind to the same TopListMargin
            // value, passed through the scaling converter.
            set.Bind(PostSelectedHeadingLabel).For(s => s.BindTopMargin()).To(vm => vm.TopListMargin).WithConversion(new ScalingValueConverter());

            set.Bind(PostSelectedSubHeadingLabel).For(s => s.BindThemedBackground()).To(vm => vm.Theme.BackgroundColor);
            set.Bind(PostSelectedSubHeadingLabel).For(s => s.BindTextColorSecondary()).To(vm => vm.Theme.TextColorSecondary);
            set.Bind(PostSelectedSubHeadingLabel).For(s => s.BindTopMargin()).To(vm => vm.TopListMargin).WithConversion(new ScalingValueConverter());
            // The line count comes from the pending profit/loss flag through a bool-to-integer
            // converter.
            set.Bind(PostSelectedSubHeadingLabel).For(l => l.Lines).To(v => v.AreAllSelectedPositionsProfitLossPending)
                                                    .WithConversion(new BoolIntegerValueConverter());

            set.Bind(PostSelectedActionsContainerView).For(s => s.BindThemedTintColor()).To(vm => vm.Theme.Tint);
            set.Bind(PostSelectedActionsContainerView).For(s => s.BindThemedBackground()).To(vm => vm.Theme.BackgroundColor);
            set.Bind(PostSelectedActionsContainerView).For(s => s.BindTopMargin()).To(vm => vm.TopListMargin).WithConversion(new ScalingValueConverter());
        }
    }
}

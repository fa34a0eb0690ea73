/*
 * Shows a modal list of knockout levels over the current screen, closed by the Done button or a
 * tap outside the list. Bind wraps each bar item of the view model in a list item view model that
 * also holds the parent view model. After loading, the controller observes the table's contentSize
 * through key-value observing and sizes the list container to that content up to a cap; after each
 * layout it scrolls the selected level to the middle. On disappearance it removes that observer
 * and then disposes itself.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.ViewModels.Trade;
using FenvaRex.Mobile.iOS.Services.Animations.Animators;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using CoreGraphics;
using Foundation;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Presenters.Attributes;
using UIKit;
using UIKitHelpers;

namespace FenvaRex.Mobile.iOS.ViewControllers.Transactions.Trade
{
    /// <summary>
    /// OverCurrentContext keeps the presenting screen in place underneath this modal.
    /// </summary>
    [MvxModalPresentation(ModalPresentationStyle = UIModalPresentationStyle.OverCurrentContext)]
    [Register("KnockoutLevelsViewController")]
    public class KnockoutLevelsViewController : ViewControllerBase<KnockoutLevelsViewModel>
    {
        #region Constants

        /// <summary>
        /// Target alpha that KnockoutLevelsView fades to when the screen appears.
        /// </summary>
        private const float AlphaPercentage = 0.5f;
        /// <summary>
        /// Doubled in SetConstraintHeight, giving a height cap of 0.7 of the view's height.
        /// </summary>
        private const float MaxHeightSubtraction = 0.35f;
        private const int SeparatorHeight = 1;

        #endregion

        #region Public Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ViewWillAppear(bool animated)
        {
            base.ViewWillAppear(animated);

            // Fades KnockoutLevelsView up to 0.5 over the default animation duration;
            // ViewWillDisappear resets it to 0.
            KnockoutLevelsView.AlphaWithAnimation(AlphaPercentage, AnimatorDurations.Default.Duration);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ViewWillDisappear(bool animated)
        {
            base.ViewWillDisappear(animated);

            KnockoutLevelsView.Alpha = 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ViewDidLayoutSubviews()
        {
            base.ViewDidLayoutSubviews();
            // Runs after every layout so the selected row is centered once the table has its rows
            // and size.
            ScrollToSelectedItem();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ViewDidDisappear(bool animated)
        {
            base.ViewDidDisappear(animated);

            // Removes the contentSize observer added in AfterLoad before the controller disposes
            // itself.
            KnockoutLevelsTableView?.RemoveObserver(this, "contentSize");
            Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void AfterLoad()
        {
            base.AfterLoad();

            // A tap on the area outside the list dismisses the modal.
            TapToCloseView.AddGestureRecognizer(new UITapGestureRecognizer(() => DismissViewController(true, null)));
            // Only new values are requested, so the change dictionary carries ChangeNewKey, which
            // ObserveValue reads.
            KnockoutLevelsTableView.AddObserver(this, "contentSize", NSKeyValueObservingOptions.New, IntPtr.Zero);
            Scale(ViewModel.CurrentLocalizedSpreadPosition);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ObserveValue(NSString keyPath, NSObject ofObject, NSDictionary change, nint context)
        {
            base.ObserveValue(keyPath, ofObject, change, context);

            switch (keyPath.ToString())
            {
                case "contentSize":
                    // The new value arrives boxed as an NSValue holding a CGSize.
                    SetConstraintHeight(((NSValue)change.ObjectForKey(NSObject.ChangeNewKey)).CGSizeValue);
                    break;
            }
        }

        #endregion

        #region Protected Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void BeforeBinding()
        {
            base.BeforeBinding();

            KnockoutLevelsLabel.TextColor = Colors.SecondaryWhiteTextColor;
            DoneButton.SetTitleColor(Colors.DoneButtonText, UIControlState.Normal);
            KnockoutLevelsTopHeaderView.BackgroundColor = Colors.SeparatorColor;
            KnockoutLevelsView.BackgroundColor = Colors.SecondaryCellBackgroundDarkGreyColor;
            KnockoutLevelsBackgroundView.BackgroundColor = Colors.AlphaColor;
            DoneButton.SetBorderColor(Colors.ActiveTextColor.ColorWithAlpha(0.5f));
            // A null position defaults to "0", which ScrollToSelectedItem parses as the first row.
            ViewModel.CurrentLocalizedSpreadPosition = ViewModel.CurrentLocalizedSpreadPosition ?? "0";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Bind(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, KnockoutLevelsViewModel> set)
        {
            base.Bind(set);

            // Each bar item is paired with the parent view model, so every list item can reach it.
            set.Bind(KnockoutLevelsTableView).For(p => p.ItemsSource).To<KnockoutLevelsViewModel>(vm =>
                                                                                                  vm.KnockoutLevelBarItemsVM.Select(x => new KnockoutLevelsListItemViewModel(x, ViewModel)));

            set.Bind(DoneButton).To(vm => vm.CloseViewCommand);

            set.Apply();
        }

        #endregion

        #region Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetConstraintHeight(CGSize contentSize)
        {
            // Example: with a view 800 points tall the cap is 800 × 0.35 × 2 = 560; a content
            // height of 400 sets the constraint to 400, while 600 leaves the constraint at its
            // previous value.
            if (contentSize.Height < View.Frame.Height * MaxHeightSubtraction * 2)
                ConstraintKnockoutLevelsViewHeight.Constant = contentSize.Height;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ScrollToSelectedItem()
        {
            // The placeholder text means no level is selected, so no scrolling happens.
            if (ViewModel.CurrentLocalizedSpreadPosition != "Click on table to select")
            {
                var model = KnockoutLevelsTableView.Source;
                var numberOfRows = model.RowsInSection(KnockoutLevelsTableView, 0);

                // With no rows there is nothing to scroll to, which covers layout passes before
                // the items are bound.
                if (numberOfRows <= 0)
                    return;

                // Any other value is taken as a zero-based row index in section 0; int.Parse
                // throws for text that is not an integer.
                var rowIdx = int.Parse(ViewModel.CurrentLocalizedSpreadPosition);
                var indexPath = NSIndexPath.FromRowSection(rowIdx, 0);

                // Centers the chosen row in the table without animation.
                KnockoutLevelsTableView.ScrollToRow(indexPath, UITableViewScrollPosition.Middle, false);
            }
        }

        #endregion

        #region Properties

        [Outlet]
        private UIView AlphaView { get; set; }

        [Outlet]
        private NSLayoutConstraint ConstraintKnockoutLevelsViewHeight { get; set; }

        [Outlet]
        private UIView ContainerView { get; set; }

        [Outlet]
        private CiButton DoneButton { get; set; }

        [Outlet]
        private UIView KnockoutLevelsBackgroundView { get; set; }

        [Outlet]
        private CiLabel KnockoutLevelsLabel { get; set; }

        [Outlet]
        private UITableView KnockoutLevelsTableView { get; set; }

        [Outlet]
        private UIView KnockoutLevelsTopHeaderView { get; set; }

        [Outlet]
        private UIView KnockoutLevelsView { get; set; }

        [Outlet]
        private UIView TapToCloseView { get; set; }

        #endregion

        #region Private Methods

        /// <summary>
        /// Disposes each outlet and clears its property so the controller holds no reference to the
        /// native object afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReleaseDesignerOutlets()
        {
            ContainerView?.Dispose();
            ContainerView = null;

            AlphaView?.Dispose();
            AlphaView = null;

            KnockoutLevelsView?.Dispose();
            KnockoutLevelsView = null;

            KnockoutLevelsLabel?.Dispose();
            KnockoutLevelsLabel = null;

            KnockoutLevelsTableView?.Dispose();
            KnockoutLevelsTableView = null;

            TapToCloseView?.Dispose();
            TapToCloseView = null;

            KnockoutLevelsTopHeaderView?.Dispose();
            KnockoutLevelsTopHeaderView = null;

            KnockoutLevelsBackgroundView?.Dispose();
            KnockoutLevelsBackgroundView = null;

            ConstraintKnockoutLevelsViewHeight?.Dispose();
            ConstraintKnockoutLevelsViewHeight = null;

            DoneButton?.Dispose();
            DoneButton = null;
        }

        #endregion
    }
}

/*
 * Sets up a table cell for an active smart signal that shows an entry price, a win rate with a
 * circular percentage view, and a progress bar with a remaining-time label. The cell is loaded
 * from a nib named after the class. When it wakes, it configures all four swipe menus without
 * checking the data context, then styles its labels and progress bar. Bind adds the win rate,
 * progress and time bindings to the set it is given. ReSetupMenuAndBind reconfigures the
 * closed-trade menus once the bound signal counts as closed. Each menu has one tap handler for
 * this class, which forwards to the cell held in a static weak reference.
 */
using System;
using System.Collections.Generic;
using FenvaRex.Mobile.Core.PresentationObjects.SmartSignals.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.SmartSignals.Utils;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.ViewCells.TableViewCells.SmartSignals.Base;
using Foundation;
using MvvmCross.Binding.BindingContext;
using UIKit;
using FenvaRex.Mobile.iOS.Controls.SmartSignals;
using FenvaRex.Mobile.SignalsApp.Utils;
using FenvaRex.Mobile.iOS.Controls.Progress;
using FenvaRex.Mobile.SignalsApp;
using FenvaRex.Mobile.Core.PresentationObjects.SmartSignals;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.SmartSignals
{
    /// <summary>
    /// Registers the class under this Objective-C name so the nib can create instances of it.
    /// </summary>
    [Register("SmartSignalTableViewCell")]
    public class SmartSignalTableViewCell : SmartSignalBase
    {
        /// <summary>
        /// Loaded once in the static constructor, from the nib that shares the class name.
        /// </summary>
        public static readonly UINib Nib;
        public static readonly NSString SmartSignalOrderTableViewCell;
        public static readonly NSString SmartSignalTradeBuyTableViewCell;
        public static readonly NSString SmartSignalTradeSellTableViewCell;

        /// <summary>
        /// Records the menus that already have this class's DelegateChanged handler. It is static,
        /// so it is shared by all instances of this class but not with other cell classes.
        /// </summary>
        private static readonly HashSet<UISwipeMenu> HookedMenus = new HashSet<UISwipeMenu>();
        /// <summary>
        /// Every SetupMenu call reassigns this, including calls on already-hooked menus, so taps
        /// reach the cell that configured a menu last.
        /// </summary>
        private static WeakReference<SmartSignalTableViewCell> MenuOwner;

        static SmartSignalTableViewCell()
        {
            Nib = UINib.FromName(nameof(SmartSignalTableViewCell), NSBundle.MainBundle);
        }

        #region Protected properties
        protected override UILibrary.CiLabel LabelSignalTitle => SignalTitle;
        protected override UILibrary.CiLabel LabelEntryPrice => EntryPriceLabel;
        protected override UILibrary.CiLabel ValueEntryPrice => EntryPriceValue;
        protected override UIView ViewSeparator => SeparatorView;
        protected override SignalStatusView ViewSignalStatus => SignalStatusView;

        /// <summary>
        /// Evaluates to null when there is no binding context or when its DataContext is not a
        /// SmartSignalPO.
        /// </summary>
        private SmartSignalPO SmartSignalPO => BindingContext?.DataContext as SmartSignalPO;

        #endregion

        #region Override Methods

        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
            EntryPriceLabel.Text = "ENTRY";
            // Filled is set to false here and again in SetStyles.
            ProgressBarView.Filled = false;
            SetupAndBindMenus();
            SetStyles();
        }

        /// <summary>
        /// Unlike a closed-state check, this sets up both the open-trade and closed-trade pairs
        /// unconditionally. Each pair's binding set is applied after both of its menus are
        /// configured.
        /// </summary>
        public override void SetupAndBindMenus()
        {
            var openPositionDescriptionSet = this.CreateBindingSet<SmartSignalBase, SmartSignalPO>();
            SetupMenu(MenuViewConstants.DetailOpenTradeLeadingMenu, openPositionDescriptionSet);
            SetupMenu(MenuViewConstants.DetailOpenTradeTrailingMenu, openPositionDescriptionSet);
            openPositionDescriptionSet.Apply();

            var closedPositionDescriptionSet = this.CreateBindingSet<SmartSignalBase, SmartSignalPO>();
            SetupMenu(MenuViewConstants.DetailClosedTradeLeadingMenu, closedPositionDescriptionSet);
            SetupMenu(MenuViewConstants.DetailClosedTradeTrailingMenu, closedPositionDescriptionSet);
            closedPositionDescriptionSet.Apply();
        }

        protected override void Bind(MvxFluentBindingDescriptionSet<SmartSignalBase, ISmartSignalPO> set)
        {
            base.Bind(set);
            set.Bind(WinRateLabel).To(vm => vm.WinRateLabel);
            set.Bind(ValueEntryPrice).To(vm => vm.EntryPriceLabel);
            set.Bind(WinRateValue).To(vm => vm.WinRateLabelValue);
            // WinRateValue is bound for both its text and its ColorWinRateValue property.
            set.Bind(WinRateValue).For(v => v.ColorWinRateValue).To(vm => vm.ColorWinRateValue);
            set.Bind(WinRatePercentageView).To(vm => vm.WinRatePercentage);
            // The progress bar follows RemainingTime, while the label beside it shows
            // PercentageLabel.
            set.Bind(ProgressBarView).To(vm => vm.RemainingTime);
            set.Bind(RemainingTimeLabel).To(vm => vm.PercentageLabel);
        }

        /// <summary>
        /// Does nothing unless IsSignalClosed reports the current SmartSignalPO as closed. In that
        /// case it reapplies the closed-trade menu text and colours, and through SetupMenu it makes
        /// this cell the tap target.
        /// </summary>
        protected override void ReSetupMenuAndBind()
        {
            if (SmartSignalUtils.IsSignalClosed(SmartSignalPO))
            {
                // Menus already set up in SetupAndBindMenus keep their one DelegateChanged handler.
                var closedPositionDescriptionSet = this.CreateBindingSet<SmartSignalBase, SmartSignalPO>();
                SetupMenu(MenuViewConstants.DetailClosedTradeLeadingMenu, closedPositionDescriptionSet);
                SetupMenu(MenuViewConstants.DetailClosedTradeTrailingMenu, closedPositionDescriptionSet);
                closedPositionDescriptionSet.Apply();
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Only DetailOpenTradeTrailingMenu gets BackgroundColor, and every other menu gets
        /// ClearColor. The look is reapplied on each call.
        /// </summary>
        private void SetupMenu(UISwipeMenu menu, MvxFluentBindingDescriptionSet<SmartSignalBase, SmartSignalPO> set)
    {
        menu.LabelText((int)MenuViewConstants.OpenTrades, MenuViewConstants.OpenTradeText);
        menu.LabelText((int)MenuViewConstants.SeeStrategy, MenuViewConstants.SeeStrategyText);
        menu.TextAlignment = MenuViewConstants.TextAlignment;
        menu.BackgroundColor = menu == MenuViewConstants.DetailOpenTradeTrailingMenu ? MenuViewConstants.BackgroundColor : MenuViewConstants.ClearColor;
        menu.Spacing = MenuViewConstants.MenuSpacing;
        menu.IconBackgroundColor = MenuViewConstants.IconBackgroundColor;
        menu.TextColor = MenuViewConstants.TextColor;
        menu.UnderlineTextColors[(int)MenuViewConstants.OpenTrades] = MenuViewConstants.OpenTradeTextColor;

        // Each shared menu gets one handler, which holds the latest cell only weakly.
        MenuOwner = new WeakReference<SmartSignalTableViewCell>(this);
        // The early return happens only after MenuOwner has been updated, so a repeat call still
        // redirects taps to this cell without adding a handler.
        if (!HookedMenus.Add(menu))
            return;
        menu.DelegateChanged += (sender, buttonIndex) =>
        {
            // The captured menu supplies the tapped button's label for the "Menu: <title>,
            // <label>" text, and the tap is dropped if the owning cell has been collected.
            if (MenuOwner != null && MenuOwner.TryGetTarget(out var owner))
                owner.TriggerEvent($"Menu: {sender.Title}, {menu.LabelText(buttonIndex)}");
        };
    }

        private void SetStyles()
        {
            EntryPriceLabel.Color(CiColor.White);
            EntryPriceLabel.TextSize(12.0f);
            // FromRGBA takes components from 0 to 255, so an alpha of 128 gives white at about 50%
            // opacity (128 / 255 ≈ 0.5).
            ProgressBarView.Background = UIColor.FromRGBA(255, 255, 255, 128);
            ProgressBarView.Filled = false;
            WinRateLabel.Color(CiColor.White);
            WinRateLabel.TextSize(12.0f);
            WinRateValue.TextSize(12.0f);
            // Sets the radius of the win-rate percentage circle.
            WinRatePercentageView.Radius = 22.0f;
        }

        #endregion

        #region Outlets

        /// <summary>
        /// Connected from the nib at load time; the accessors near the top expose some of these to
        /// the base class.
        /// </summary>
        [Outlet]
        private UILibrary.CiLabel EntryPriceLabel { get; set; }

        [Outlet]
        private UILibrary.CiLabel EntryPriceValue { get; set; }

        [Outlet]
        private ProgressBarView ProgressBarView { get; set; }

        [Outlet]
        private UILibrary.CiLabel RemainingTimeLabel { get; set; }

        [Outlet]
        private UIView SeparatorView { get; set; }

        [Outlet]
        private SignalStatusView SignalStatusView { get; set; }

        [Outlet]
        private UILibrary.CiLabel SignalTitle { get; set; }

        [Outlet]
        private UILibrary.CiLabel WinRateLabel { get; set; }

        [Outlet]
        private PercentageProgressCircleView WinRatePercentageView { get; set; }

        [Outlet]
        private UILibrary.CiLabel WinRateValue { get; set; }

        /// <summary>
        /// Disposes each outlet and then clears it. The null-conditional calls skip outlets that
        /// are already null, so a second call changes nothing.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            EntryPriceLabel?.Dispose();
            EntryPriceLabel = null;
            EntryPriceValue?.Dispose();
            EntryPriceValue = null;
            ProgressBarView?.Dispose();
            ProgressBarView = null;
            RemainingTimeLabel?.Dispose();
            RemainingTimeLabel = null;
            SeparatorView?.Dispose();
            SeparatorView = null;
            SignalStatusView?.Dispose();
            SignalStatusView = null;
            SignalTitle?.Dispose();
            SignalTitle = null;
            WinRateLabel?.Dispose();
            WinRateLabel = null;
            WinRatePercentageView?.Dispose();
            WinRatePercentageView = null;
            WinRateValue?.Dispose();
            WinRateValue = null;
        }

        #endregion
    }
}

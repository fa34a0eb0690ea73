/*
 * Sets up a table cell for an inactive smart signal that shows an entry price and a win value,
 * with a circular percentage view, loaded from a nib whose name differs from the class name. On
 * waking from the nib, it sets the two captions, configures only the open-trade swipe menus and
 * applies label and circle styling. Bind extends the set it is given with the win value, its
 * colour and the percentage. Each menu receives one tap handler for this class, and that handler
 * reports through the cell that most recently ran SetupMenu.
 */
using FenvaRex.Mobile.Core.PresentationObjects.SmartSignals;
using FenvaRex.Mobile.Core.PresentationObjects.SmartSignals.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.SmartSignals.Utils;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.iOS.Controls.Progress;
using FenvaRex.Mobile.iOS.Controls.SmartSignals;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.ViewCells.TableViewCells.SmartSignals.Base;
using FenvaRex.Mobile.SignalsApp.Utils;
using Foundation;
using MvvmCross.Binding.BindingContext;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.SmartSignals
{
    /// <summary>
    /// Registers the class under this Objective-C name so the nib can create instances of it.
    /// </summary>
    [Register("SmartSignalInactiveWithWinRateTableViewCell")]
    public class SmartSignalInactiveWithWinRateTableViewCell :  SmartSignalBase
    {
        public static readonly NSString Key = new NSString(nameof(SmartSignalInactiveWithWinRateTableViewCell));
        /// <summary>
        /// Loaded once in the static constructor, from the nib named
        /// SmartSignalInactiveWithWinRateBaseTableViewCell.
        /// </summary>
        public static readonly UINib Nib;
        /// <summary>
        /// Holds the menus this class has already hooked. It is static, so it is shared by every
        /// instance of this class but kept apart from other cell classes.
        /// </summary>
        private static readonly System.Collections.Generic.HashSet<UISwipeMenu> WiredMenus = new System.Collections.Generic.HashSet<UISwipeMenu>();
        /// <summary>
        /// Overwritten on each SetupMenu call and read only when a tap arrives. If the referenced
        /// cell has been collected, the tap is ignored.
        /// </summary>
        private static System.WeakReference<SmartSignalInactiveWithWinRateTableViewCell> _lastMenuCell;

        static SmartSignalInactiveWithWinRateTableViewCell()
        {
            Nib = UINib.FromName("SmartSignalInactiveWithWinRateBaseTableViewCell", NSBundle.MainBundle);
        }

        #region Protected properties
        protected override UILibrary.CiLabel LabelSignalTitle => SignalTitle;
        protected override UILibrary.CiLabel LabelEntryPrice => EntryPriceLabel;
        protected override UILibrary.CiLabel ValueEntryPrice => EntryPriceValue;
        protected override UIView ViewSeparator => SeparatorView;
        protected override SignalStatusView ViewSignalStatus => SignalStatusView;

        #endregion

        #region Override Methods

        public override void SetupAndBindMenus()
        {
            // A missing data context, or one that is not an IMenuOptionClosed, counts as closed
            // and lets setup go ahead. Only an explicit IsClosed of false skips it.
            var closedData = BindingContext?.DataContext as IMenuOptionClosed;
            var isClosed = closedData?.IsClosed ?? true;

            if (!isClosed) return;

            // Only the open-trade leading and trailing menus are configured here, and the set is
            // applied after both.
            var openPositionDescriptionSet = this.CreateBindingSet<SmartSignalBase, SmartSignalPO>();
            SetupMenu(MenuViewConstants.DetailOpenTradeLeadingMenu, openPositionDescriptionSet);
            SetupMenu(MenuViewConstants.DetailOpenTradeTrailingMenu, openPositionDescriptionSet);
            openPositionDescriptionSet.Apply();
        }

        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
            EntryPriceLabel.Text = "ENTRY";
            // The captions are fixed text, and the matching values arrive through the bindings in
            // Bind.
            WinRateLabel.Text = "WIN";
            // Menu setup runs before styling and uses the binding context present when the cell
            // wakes.
            SetupAndBindMenus();
            SetStyles();
        }

        protected override void Bind(MvxFluentBindingDescriptionSet<SmartSignalBase, ISmartSignalPO> set)
        {
            base.Bind(set);
            set.Bind(ValueEntryPrice).To(vm => vm.EntryPriceLabel);
            // WinRateValue is bound for both its text and its ColorWinValue property.
            // WinRatePercentageView is bound to WinRatePercentage through the view's default
            // binding target.
            set.Bind(WinRateValue).To(vm => vm.WinLabelValue);
            set.Bind(WinRateValue).For(v => v.ColorWinValue).To(vm => vm.ColorWinValue);
            set.Bind(WinRatePercentageView).To(vm => vm.WinRatePercentage);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Menu text and colours are rewritten on every call. Only DetailOpenTradeTrailingMenu gets
        /// BackgroundColor, and the other menu gets ClearColor.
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
            // Each shared static menu gets one handler, which reports through the most recently set-up cell.
            _lastMenuCell = new System.WeakReference<SmartSignalInactiveWithWinRateTableViewCell>(this);
            // Add returns false for a menu already in the set, so a second cell never stacks
            // another handler. The captured menu supplies the tapped button's label for the "Menu:
            // <title>, <label>" text.
            if (WiredMenus.Add(menu))
                menu.DelegateChanged += (sender, buttonIndex) => { if (_lastMenuCell.TryGetTarget(out var cell)) cell.TriggerEvent($"Menu: {sender.Title}, {menu.LabelText(buttonIndex)}"); };
        }

        private void SetStyles()
        {
            // Captions are set to white at size 12. The win value gets size 12 as well, while its
            // colour is left to the ColorWinValue binding.
            EntryPriceLabel.Color(CiColor.White);
            EntryPriceLabel.TextSize(12.0f);
            WinRateLabel.Color(CiColor.White);
            WinRateLabel.TextSize(12.0f);
            WinRateValue.TextSize(12.0f);
            // Sets the radius of the percentage circle view.
            WinRatePercentageView.Radius = 22.0f;
        }

        #endregion

        #region Outlets

        /// <summary>
        /// Connected from the nib at load time; the accessors at the top of the class expose some
        /// of these to the base class.
        /// </summary>
        [Outlet]
        private UILibrary.CiLabel EntryPriceLabel { get; set; }

        [Outlet]
        private UILibrary.CiLabel EntryPriceValue { get; set; }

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
        /// Disposes and nulls every outlet. The null-conditional calls skip unconnected outlets, so
        /// repeated calls are harmless no-ops.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            EntryPriceLabel?.Dispose();
            EntryPriceLabel = null;
            EntryPriceValue?.Dispose();
            EntryPriceValue = null;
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

/*
 * Sets up a table cell for an inactive smart signal that shows an entry price and a result, loaded
 * from a nib whose name differs from the class name. When the cell wakes from its nib, it fills
 * the two caption labels, configures the swipe menus and styles the captions. Bind then adds this
 * cell's value and colour bindings to the set it is given, after the base bindings. Menu taps go
 * through one handler per menu, and that handler forwards to whichever cell last ran SetupMenu.
 * That cell is held in a static weak reference.
 */
using FenvaRex.Mobile.Core.PresentationObjects.SmartSignals;
using FenvaRex.Mobile.Core.PresentationObjects.SmartSignals.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.SmartSignals.Utils;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.iOS.Controls.SmartSignals;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.ViewCells.TableViewCells.SmartSignals.Base;
using FenvaRex.Mobile.SignalsApp.Utils;
using Foundation;
using MvvmCross.Binding.BindingContext;
using System.Collections.Generic;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.SmartSignals
{
    /// <summary>
    /// Registers the class under this Objective-C name so the nib can create instances of it.
    /// </summary>
    [Register("SmartSignalInactiveResultTableViewCell")]
    public class SmartSignalInactiveResultTableViewCell : SmartSignalBase
    {
        public static readonly NSString Key = new NSString(nameof(SmartSignalInactiveResultTableViewCell));
        /// <summary>
        /// Loaded once in the static constructor, from the nib named
        /// SmartSignalInactiveResultBaseTableViewCell in the main bundle.
        /// </summary>
        public static readonly UINib Nib;
        /// <summary>
        /// Records which menus already carry this class's DelegateChanged handler. The set is
        /// static and private to this class, so another cell class with its own set can hook the
        /// same menu again.
        /// </summary>
        private static readonly HashSet<UISwipeMenu> HookedMenus = new HashSet<UISwipeMenu>();
        /// <summary>
        /// Every SetupMenu call overwrites this, and the handler reads it only when a tap arrives.
        /// A released cell is not kept alive, so a tap after it is collected does nothing.
        /// </summary>
        private static System.WeakReference<SmartSignalInactiveResultTableViewCell> _lastMenuCell;

        static SmartSignalInactiveResultTableViewCell()
        {
            Nib = UINib.FromName("SmartSignalInactiveResultBaseTableViewCell", NSBundle.MainBundle);
        }

        #region Protected properties
        /// <summary>
        /// These map the base class's abstract views onto this cell's outlets, so they are only
        /// usable once the nib has connected them.
        /// </summary>
        protected override UILibrary.CiLabel LabelSignalTitle => SignalTitle;
        protected override UILibrary.CiLabel LabelEntryPrice => EntryPriceLabel;
        protected override UILibrary.CiLabel ValueEntryPrice => EntryPriceValue;
        protected override UIView ViewSeparator => SeparatorView;
        protected override SignalStatusView ViewSignalStatus => SignalStatusView;

        #endregion

        #region Override Methods

        public override void SetupAndBindMenus()
        {
            // If there is no data context, or it is not an IMenuOptionClosed, isClosed falls back
            // to true and the menus are still set up. Only a context that reports IsClosed as
            // false returns early.
            var closedData = BindingContext?.DataContext as IMenuOptionClosed;
            var isClosed = closedData?.IsClosed ?? true;

            if (!isClosed) return;

            // Each binding set covers one leading and trailing pair, and Apply runs only after
            // both SetupMenu calls for that pair.
            var openPositionDescriptionSet = this.CreateBindingSet<SmartSignalBase, SmartSignalPO>();
            SetupMenu(MenuViewConstants.DetailOpenTradeLeadingMenu, openPositionDescriptionSet);
            SetupMenu(MenuViewConstants.DetailOpenTradeTrailingMenu, openPositionDescriptionSet);
            openPositionDescriptionSet.Apply();

            var closedPositionDescriptionSet = this.CreateBindingSet<SmartSignalBase, SmartSignalPO>();
            SetupMenu(MenuViewConstants.DetailClosedTradeLeadingMenu, closedPositionDescriptionSet);
            SetupMenu(MenuViewConstants.DetailClosedTradeTrailingMenu, closedPositionDescriptionSet);
            closedPositionDescriptionSet.Apply();
        }

        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
            // The captions are fixed text set here, while the values beside them come from the
            // bindings in Bind.
            EntryPriceLabel.Text = "ENTRY";
            ResultLabel.Text = "RESULT";
            // Menus are set up with whatever binding context exists at wake time, so the IsClosed
            // check sees the context as it is at that moment.
            SetupAndBindMenus();
            SetStyles();
        }

        protected override void Bind(MvxFluentBindingDescriptionSet<SmartSignalBase, ISmartSignalPO> set)
        {
            base.Bind(set);
            set.Bind(ValueEntryPrice).To(vm => vm.EntryPriceLabel);
            set.Bind(ResultValue).To(vm => vm.ResultLabelValue);
            // ResultValue is bound twice: once for its displayed value and once for its
            // ColorResultValue property.
            set.Bind(ResultValue).For(v => v.ColorResultValue).To(vm => vm.ColorResultValue);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Labels, alignment and colours are reapplied on every call, even for a menu that is
        /// already hooked. Only DetailOpenTradeTrailingMenu gets BackgroundColor, and the other
        /// three menus get ClearColor.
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
            // A shared menu gets its handler only once, so TriggerEvent fires once per tap, through
            // the most recently set-up cell, which the handler holds only weakly.
            _lastMenuCell = new System.WeakReference<SmartSignalInactiveResultTableViewCell>(this);
            // HashSet.Add returns false for a menu already recorded, so the handler is attached at
            // most once per menu for this class. The lambda captures menu to look up the tapped
            // button's label and sends text shaped like "Menu: <title>, <label>".
            if (HookedMenus.Add(menu))
                menu.DelegateChanged += (sender, buttonIndex) => { if (_lastMenuCell.TryGetTarget(out var cell)) cell.TriggerEvent($"Menu: {sender.Title}, {menu.LabelText(buttonIndex)}"); };
        }

        private void SetStyles()
        {
            // Only the two caption labels are styled here, white at size 12. The value labels keep
            // their nib or bound styling.
            EntryPriceLabel.Color(CiColor.White);
            EntryPriceLabel.TextSize(12.0f);
            ResultLabel.Color(CiColor.White);
            ResultLabel.TextSize(12.0f);
        }

        #endregion

        #region Outlets

        /// <summary>
        /// Connected from the nib at load time; the property accessors at the top of the class read
        /// these.
        /// </summary>
        [Outlet]
        private UILibrary.CiLabel EntryPriceLabel { get; set; }

        [Outlet]
        private UILibrary.CiLabel EntryPriceValue { get; set; }

        [Outlet]
        private UILibrary.CiLabel ResultLabel { get; set; }

        [Outlet]
        private UILibrary.CiLabel ResultValue { get; set; }

        [Outlet]
        private UIView SeparatorView { get; set; }

        [Outlet]
        private SignalStatusView SignalStatusView { get; set; }

        [Outlet]
        private UILibrary.CiLabel SignalTitle { get; set; }

        /// <summary>
        /// Each outlet is disposed and then cleared. The null-conditional calls skip outlets that
        /// were never connected, so a second call finds everything null and does nothing.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            EntryPriceLabel?.Dispose();
            EntryPriceLabel = null;
            EntryPriceValue?.Dispose();
            EntryPriceValue = null;
            ResultLabel?.Dispose();
            ResultLabel = null;
            ResultValue?.Dispose();
            ResultValue = null;
            SeparatorView?.Dispose();
            SeparatorView = null;
            SignalStatusView?.Dispose();
            SignalStatusView = null;
            SignalTitle?.Dispose();
            SignalTitle = null;
        }

        #endregion
    }
}

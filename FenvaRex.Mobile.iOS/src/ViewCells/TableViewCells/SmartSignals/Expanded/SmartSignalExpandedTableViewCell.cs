/*
 * Defines the expanded table cell for a smart signal whose layout is loaded from a nib of the same
 * name. Its outlets are exposed to the shared base class through the overridden properties, so the
 * base can work on the title, price, stop-loss, take-profit, separator and status views. Once the
 * nib is loaded, AwakeFromNib fills the static captions. Bind then adds bindings for the trade
 * command, the expiry progress and remaining time, and the win rate, after the base bindings.
 * ReleaseDesignerOutlets disposes each connected outlet and clears its reference.
 */
using Foundation;
using FenvaRex.Mobile.Core.PresentationObjects.SmartSignals.Interfaces;
using FenvaRex.Mobile.Core.Resources;
using FenvaRex.Mobile.iOS.Controls;
using FenvaRex.Mobile.iOS.Controls.Progress;
using FenvaRex.Mobile.iOS.Controls.SmartSignals;
using FenvaRex.Mobile.iOS.Extensions;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.ViewCells.TableViewCells.SmartSignals.Base;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.SmartSignals.Expanded
{
    /// <summary>
    /// Exposes the class to the Objective-C runtime under its own name, so a nib whose custom class
    /// is this name creates an instance of this type.
    /// </summary>
    [Register(nameof(SmartSignalExpandedTableViewCell))]
    public class SmartSignalExpandedTableViewCell : SmartSignalExpandedBase
    {
        #region Constructors

        /// <summary>
        /// The static constructor is the only place the static readonly Key and Nib can be
        /// assigned, and it runs before either is first read.
        /// </summary>
        static SmartSignalExpandedTableViewCell()
        {
            Key = new NSString(nameof(SmartSignalExpandedTableViewCell));
            // The literal must match the nib file name in the main bundle; it equals the class
            // name but is not tied to it by nameof, so renaming the class does not rename the nib.
            Nib = UINib.FromName("SmartSignalExpandedTableViewCell", NSBundle.MainBundle);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Each override hands one nib outlet to the base class under the base's name. When the nib
        /// has not connected an outlet, the property returns null.
        /// </summary>
        protected override CiLabel LabelSignalTitle => SignalTitle;
        protected override CiLabel LabelEntryPrice => EntryPriceLabel;
        protected override CiLabel ValueEntryPrice => EntryPriceValue;
        protected override CiLabel LabelCurrentPrice => CurrentPriceLabel;
        protected override CiLabel ValueCurrentPrice => CurrentPriceValue;
        protected override CiLabel LabelStopLoss => StopLossLabel;
        protected override CiLabel ValueStopLoss => StopLossValue;
        protected override CiLabel LabelTakeProfit => TakeProfitLabel;
        protected override CiLabel ValueTakeProfit => TakeProfitValue;
        protected override UIView ViewSeparator => SeparatorView;
        protected override SignalStatusView ViewSignalStatus => SignalStatusView;

        #endregion

        #region Methods

        /// <summary>
        /// Runs after the nib has connected the outlets, so the labels reached through the
        /// overrides are set by this point.
        /// </summary>
        public override void AwakeFromNib()
        {
            SetStyles();
        }

        /// <summary>
        /// Calling base.Bind first keeps the base class's bindings in the same set. The lines below
        /// only add the controls that exist in this layout.
        /// </summary>
        protected override void Bind(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<SmartSignalExpandedBase, ISmartSignalPO> set)
        {
            base.Bind(set);
            // Tapping the button runs the view model's TradeCommand through the binding.
            set.Bind(PlaceTradeButton).To(viewModel => viewModel.TradeCommand);
            set.Bind(ProgressBarView).To(viewModel => viewModel.SignalExpiryPercentage);
            set.Bind(RemainingTimeLabel).To(viewModel => viewModel.SignalExpiryRemainingTimePretty);
            // Both the circular view and the value label follow the same WinRatePercentage
            // property, one drawing it and the other showing it as text, so they stay in step.
            set.Bind(WinRatePercentageView).To(viewModel => viewModel.WinRatePercentage);
            set.Bind(WinRateValue).To(viewModel => viewModel.WinRatePercentage);
        }

        /// <summary>
        /// Writes fixed localized captions, not bound data, so the text is set once per cell
        /// instance rather than on each rebinding.
        /// </summary>
        private void SetStyles()
        {
            LabelCurrentPrice.Text = CoreStrings.CommonCurrentPrice;
            LabelEntryPrice.Text = CoreStrings.CommonEntryPrice;
            LabelSignalTitle.Text = CoreStrings.SmartSignalsTradingIdeaLabel;
            LabelStopLoss.Text = CoreStrings.StopLossLabel;
            LabelTakeProfit.Text = CoreStrings.SmartSignalsTakeProfitLabel;
            // The title is set only for the Normal state; UIKit uses it for the other states
            // unless one is set for them.
            PlaceTradeButton.SetTitle(CoreStrings.ButtonPlaceTradeTitle, UIControlState.Normal);
            WinRateLabel.Text = CoreStrings.ExpandedWinRateTitle;
        }

        /// <summary>
        /// The designer-connected outlets are private; the base class reaches the shared ones only
        /// through the overrides above.
        /// </summary>
        [Outlet]
        private CiLabel CurrentPriceLabel { get; set; }
        [Outlet]
        private CiLabel CurrentPriceValue { get; set; }
        [Outlet]
        private CiLabel EntryPriceLabel { get; set; }
        [Outlet]
        private CiLabel EntryPriceValue { get; set; }
        [Outlet]
        private CiButton PlaceTradeButton { get; set; }
        [Outlet]
        private ProgressBarView ProgressBarView { get; set; }
        [Outlet]
        private CiLabel RemainingTimeLabel { get; set; }
        [Outlet]
        private UIView SeparatorView { get; set; }
        [Outlet]
        private SignalStatusView SignalStatusView { get; set; }
        [Outlet]
        private CiLabel SignalTitle { get; set; }
        [Outlet]
        private CiLabel StopLossLabel { get; set; }
        [Outlet]
        private CiLabel StopLossValue { get; set; }
        [Outlet]
        private CiLabel TakeProfitLabel { get; set; }
        [Outlet]
        private CiLabel TakeProfitValue { get; set; }
        [Outlet]
        private CiLabel WinRateLabel { get; set; }
        [Outlet]
        private PercentageProgressCircleView WinRatePercentageView { get; set; }
        [Outlet]
        private CiLabel WinRateValue { get; set; }

        /// <summary>
        /// Disposes each outlet that is not null and sets it to null, so a second call finds
        /// nothing to dispose.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            if (CurrentPriceLabel != null)
            {
                CurrentPriceLabel.Dispose();
                CurrentPriceLabel = null;
            }

            if (CurrentPriceValue != null)
            {
                CurrentPriceValue.Dispose();
                CurrentPriceValue = null;
            }

            if (EntryPriceLabel != null)
            {
                EntryPriceLabel.Dispose();
                EntryPriceLabel = null;
            }

            if (EntryPriceValue != null)
            {
                EntryPriceValue.Dispose();
                EntryPriceValue = null;
            }

            if (PlaceTradeButton != null)
            {
                PlaceTradeButton.Dispose();
                PlaceTradeButton = null;
            }

            if (ProgressBarView != null)
            {
                ProgressBarView.Dispose();
                ProgressBarView = null;
            }

            if (RemainingTimeLabel != null)
            {
                RemainingTimeLabel.Dispose();
                RemainingTimeLabel = null;
            }

            if (SeparatorView != null)
            {
                SeparatorView.Dispose();
                SeparatorView = null;
            }

            if (SignalStatusView != null)
            {
                SignalStatusView.Dispose();
                SignalStatusView = null;
            }

            if (SignalTitle != null)
            {
                SignalTitle.Dispose();
                SignalTitle = null;
            }

            if (StopLossLabel != null)
            {
                StopLossLabel.Dispose();
                StopLossLabel = null;
            }

            if (StopLossValue != null)
            {
                StopLossValue.Dispose();
                StopLossValue = null;
            }

            if (TakeProfitLabel != null)
            {
                TakeProfitLabel.Dispose();
                TakeProfitLabel = null;
            }

            if (TakeProfitValue != null)
            {
                TakeProfitValue.Dispose();
                TakeProfitValue = null;
            }

            if (WinRateLabel != null)
            {
                WinRateLabel.Dispose();
                WinRateLabel = null;
            }

            if (WinRatePercentageView != null)
            {
                WinRatePercentageView.Dispose();
                WinRatePercentageView = null;
            }

            if (WinRateValue != null)
            {
                WinRateValue.Dispose();
                WinRateValue = null;
            }
        }

        /// <summary>
        /// Assigned once in the static constructor: Key holds the class name as an NSString, and
        /// Nib holds the loaded layout.
        /// </summary>
        public static readonly NSString Key;
        public static readonly UINib Nib;

        #endregion
    }
}

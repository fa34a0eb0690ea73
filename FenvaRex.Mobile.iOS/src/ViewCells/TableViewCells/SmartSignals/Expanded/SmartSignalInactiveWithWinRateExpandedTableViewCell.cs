/*
 * Concrete expanded smart-signal cell that adds a win-rate circle, a win-rate text and a
 * status-reason label to the shared expanded layout. The nib fills private fields through
 * write-only [Outlet] properties, and the base class's abstract getters return those same fields.
 * AwakeFromNib runs the base styling and event attach first, then local styling and layout flags.
 * Bind extends the base descriptions with the status reason, the progress circle's bound object
 * and the win-rate text.
 */
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.PresentationObjects.SmartSignals;
using FenvaRex.Mobile.Core.PresentationObjects.SmartSignals.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.SmartSignals.Lists;
using FenvaRex.Mobile.iOS.Controls.Progress;
using FenvaRex.Mobile.iOS.Controls.SmartSignals;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.UILibrary.SmartSignals;
using FenvaRex.Mobile.iOS.ViewCells.TableViewCells.SmartSignals.Base;
using FenvaRex.Mobile.Shared.Infrastructure.Logger;
using Foundation;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Plugin.Color;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.SmartSignals.Expanded
{
    /// <summary>
    /// The registered Objective-C name is what the nib refers to, so it has to stay in step with
    /// the class name. Key holds the same string.
    /// </summary>
    [Register("SmartSignalInactiveWithWinRateExpandedTableViewCell")]
    public class SmartSignalInactiveWithWinRateExpandedTableViewCell : SmartSignalExpandedBase
    {
        public static readonly NSString Key = new NSString("SmartSignalInactiveWithWinRateExpandedTableViewCell");
        public static readonly UINib Nib;

        CiLabel _currentPriceLabel;
        CiLabel _currentPriceValue;
        CiLabel _entryPriceLabel;
        CiLabel _entryPriceValue;
        UIView _separatorView;
        CiLabel _signalStatusReasonLabel;
        SignalStatusView _signalStatusView;
        CiLabel _signalTitle;
        CiLabel _stopLossLabel;
        CiLabel _stopLossValue;
        CiLabel _takeProfitLabel;
        CiLabel _takeProfitValue;
        CiLabel _winRateLabel;
        PercentageProgressCircleView _winRatePercentageView;
        CiLabel _winRateValue;

        static SmartSignalInactiveWithWinRateExpandedTableViewCell()
        {
        }

        /// <summary>
        /// These overrides hand the nib-connected fields to SmartSignalExpandedBase, which styles
        /// and binds them without knowing this concrete layout.
        /// </summary>
        protected override CiLabel LabelSignalTitle => this._signalTitle;
        protected override CiLabel LabelEntryPrice => this._entryPriceLabel;
        protected override CiLabel ValueEntryPrice => this._entryPriceValue;

        protected override CiLabel LabelCurrentPrice => this._currentPriceLabel;
        protected override CiLabel ValueCurrentPrice => this._currentPriceValue;

        protected override CiLabel LabelStopLoss => this._stopLossLabel;
        protected override CiLabel ValueStopLoss => this._stopLossValue;

        protected override CiLabel LabelTakeProfit => this._takeProfitLabel;
        protected override CiLabel ValueTakeProfit => this._takeProfitValue;

        protected override UIView ViewSeparator => this._separatorView;
        protected override SignalStatusView ViewSignalStatus => this._signalStatusView;

        /// <summary>
        /// base.AwakeFromNib must run first, because it styles the shared labels and attaches the
        /// expand interaction when a context exists.
        /// </summary>
        public override void AwakeFromNib()
        {
            base.AwakeFromNib();

            this.SetStyles();

            this.NeedsUpdateConstraints();
            // With MasksToBounds off, the cell's layer does not clip content that extends past its
            // bounds.
            this.Layer.MasksToBounds = false;
        }

        protected override void Bind(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<SmartSignalExpandedBase, ISmartSignalPO> set)
        {
            base.Bind(set);

            // Binds to the nested Status.Reason path, so the label follows the reason of the
            // context's current Status.
            set.Bind(this._signalStatusReasonLabel)
               .For(p => p.Text)
               .To(p => p.Status.Reason);
            // The target is the progress view's ViewModel object rather than the view itself, so
            // that outlet must be connected and its ViewModel must exist when Bind runs. The whole
            // PO is passed as PoToBind.
            set.Bind(this._winRatePercentageView.ViewModel)
               .For(p => p.PoToBind)
               .To(p => p);
            // The win-rate text is taken directly from the context's WinRate property.
            set.Bind(this._winRateValue)
               .For(p => p.Text)
               .To(p => p.WinRate);
        }

        private void SetStyles()
        {
        }

        #region Properties

        /// <summary>
        /// The runtime assigns these setters when the nib loads. Other code reads the values only
        /// through the private fields or the base class's abstract getters.
        /// </summary>
        [Outlet]
        CiLabel CurrentPriceLabel { set => this._currentPriceLabel = value; }
        [Outlet]
        CiLabel CurrentPriceValue { set => this._currentPriceValue = value; }
        [Outlet]
        CiLabel EntryPriceLabel { set => this._entryPriceLabel = value; }
        [Outlet]
        CiLabel EntryPriceValue { set => this._entryPriceValue = value; }
        [Outlet]
        UIView SeparatorView { set => this._separatorView = value; }
        [Outlet]
        CiLabel SignalStatusReasonLabel { set => this._signalStatusReasonLabel = value; }
        [Outlet]
        SignalStatusView SignalStatusView { set => this._signalStatusView = value; }
        [Outlet]
        CiLabel SignalTitle { set => this._signalTitle = value; }
        [Outlet]
        CiLabel StopLossLabel { set => this._stopLossLabel = value; }
        [Outlet]
        CiLabel StopLossValue { set => this._stopLossValue = value; }
        [Outlet]
        CiLabel TakeProfitLabel { set => this._takeProfitLabel = value; }
        [Outlet]
        CiLabel TakeProfitValue { set => this._takeProfitValue = value; }
        [Outlet]
        CiLabel WinRateLabel { set => this._winRateLabel = value; }
        [Outlet]
        PercentageProgressCircleView WinRatePercentageView { set => this._winRatePercentageView = value; }
        [Outlet]
        CiLabel WinRateValue { set => this._winRateValue = value; }

        #endregion

        private void ReleaseDesignerOutlets()
        {
        }
    }
}

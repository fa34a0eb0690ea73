/*
 * Defines the expanded table cell for a smart signal's result, built from a nib of the same name
 * on the same shared base as the other expanded cell. It maps its outlets to the base properties,
 * fills static captions when the nib wakes, and binds the result price and status reason after the
 * base bindings. It has no trade button, expiry progress or win-rate controls.
 * ReleaseDesignerOutlets disposes and clears each connected outlet.
 */
using Foundation;
using FenvaRex.Mobile.Core.PresentationObjects.SmartSignals.Interfaces;
using FenvaRex.Mobile.Core.Resources;
using FenvaRex.Mobile.iOS.Controls.SmartSignals;
using FenvaRex.Mobile.iOS.Extensions;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.ViewCells.TableViewCells.SmartSignals.Base;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.SmartSignals.Expanded
{
    /// <summary>
    /// The registered name must equal the custom class named in the nib, or the nib cannot create
    /// this type.
    /// </summary>
    [Register(nameof(SmartSignalInactiveResultExpandedTableViewCell))]
    public class SmartSignalInactiveResultExpandedTableViewCell : SmartSignalExpandedBase
    {
        #region Constructors

        /// <summary>
        /// Key and Nib are static readonly, so they can only be assigned here, once per type before
        /// first use.
        /// </summary>
        static SmartSignalInactiveResultExpandedTableViewCell()
        {
            Key = new NSString(nameof(SmartSignalInactiveResultExpandedTableViewCell));
            // The nib file name is written as a literal, so renaming the class does not change
            // which nib is loaded.
            Nib = UINib.FromName("SmartSignalInactiveResultExpandedTableViewCell", NSBundle.MainBundle);
        }
        #endregion

        #region Properties

        /// <summary>
        /// These overrides give the base class the outlets it handles in common; the result and
        /// reason labels are handled only by this class.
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
        /// By this point the nib has connected the outlets, so SetStyles can write to them.
        /// </summary>
        public override void AwakeFromNib()
        {
            SetStyles();
        }

        /// <summary>
        /// The base bindings are added to the set first, and then the two controls that exist only
        /// in this layout.
        /// </summary>
        protected override void Bind(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<SmartSignalExpandedBase, ISmartSignalPO> set)
        {
            base.Bind(set);
            // The result label shows CurrentOrClosePriceDisplay, so one label serves for the
            // current price and the close price, as the view model supplies.
            set.Bind(ResultValue).To(viewModel => viewModel.CurrentOrClosePriceDisplay);
            // The status value passes through the value converter registered under
            // "SignalStatusReason", which produces what the label shows.
            set.Bind(SignalStatusReasonLabel).To(viewModel => viewModel.SignalStatus).WithConversion("SignalStatusReason");
        }

        /// <summary>
        /// Sets fixed localized captions once; ResultLabel is a direct outlet because the base
        /// class has no property for it.
        /// </summary>
        private void SetStyles()
        {
            LabelCurrentPrice.Text = CoreStrings.CommonCurrentPrice;
            LabelEntryPrice.Text = CoreStrings.CommonEntryPrice;
            LabelSignalTitle.Text = CoreStrings.SmartSignalsTradingIdeaLabel;
            LabelStopLoss.Text = CoreStrings.StopLossLabel;
            LabelTakeProfit.Text = CoreStrings.SmartSignalsTakeProfitLabel;
            ResultLabel.Text = CoreStrings.ExpandedResultTitle;
        }
        
        /// <summary>
        /// Private designer outlets; the base class reaches only those returned through the
        /// overrides.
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
        private CiLabel ResultLabel { get; set; }
        [Outlet]
        private CiLabel ResultValue { get; set; }
        [Outlet]
        private UIView SeparatorView { get; set; }
        [Outlet]
        private CiLabel SignalStatusReasonLabel { get; set; }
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

        /// <summary>
        /// Each non-null outlet is disposed and then nulled, so a repeated call does nothing.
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

            if (ResultLabel != null)
            {
                ResultLabel.Dispose();
                ResultLabel = null;
            }

            if (ResultValue != null)
            {
                ResultValue.Dispose();
                ResultValue = null;
            }

            if (SeparatorView != null)
            {
                SeparatorView.Dispose();
                SeparatorView = null;
            }

            if (SignalStatusReasonLabel != null)
            {
                SignalStatusReasonLabel.Dispose();
                SignalStatusReasonLabel = null;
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
        }

        /// <summary>
        /// Key holds the class name as an NSString and Nib the loaded layout, both set in the
        /// static constructor.
        /// </summary>
        public static readonly NSString Key;
        public static readonly UINib Nib;

        #endregion
    }
}

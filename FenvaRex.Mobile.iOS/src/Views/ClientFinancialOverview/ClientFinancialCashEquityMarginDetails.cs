/*
 * Presents a client's cash-equity figures as pairs of caption and value labels, plus a
 * share-dealing disclaimer, built from a nib. Setter-only outlet properties store the nib's
 * controls in fields. The handle constructor instantiates the nib with this view as owner, which
 * fires those setters and fills the fields. ApplyStyle and SetTexts, overrides of
 * ClientFinancialMarginDetails, then read the fields and skip any that stayed null, while Bind
 * defers wholly to the base class. ReleaseDesignerOutlets clears every field again, after which
 * both methods change nothing.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.ViewModels.ClientFinancialOverview.Interfaces;
using FenvaRex.Mobile.iOS.Controls;
using FenvaRex.Mobile.iOS.ReactiveBindings;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.Utilities;
using Foundation;
using MvvmCross.Binding.BindingContext;
using UIKit;

namespace FenvaRex.Mobile.iOS.Views.ClientFinancialOverview
{
    /// <summary>
    /// The Register name exposes this class to the Objective-C runtime under that name, so a nib
    /// that names this class can create it and connect the outlets below.
    /// </summary>
    [Register("ClientFinancialCashEquityMarginDetails")]
    public class ClientFinancialCashEquityMarginDetails : ClientFinancialMarginDetails
    {
        /// <summary>
        /// Caption and value labels filled by the outlet setters; each stays null when no nib is
        /// loaded or the nib has no matching outlet, so every use below checks for null first.
        /// </summary>
        CiLabel accountValueLabel;
        CiLabel availableToTradeLabel;
        CiLabel cashBalanceLabel;
        CiLabel profitLossLabel;
        CiLabel accountValue;
        CiLabel totalMarketLabel;
        CashEquityDisclaimerView disclaimerView;
        CiLabel availableToTradeValue;
        CiLabel cashBalanceValue;
        CiLabel unsettledCashLabel;
        CiLabel profitLossValue;
        CiLabel totalMarketValue;
        CiLabel unsettledCashValue;

        /// <summary>
        /// Loads no nib, so all fields stay null and ApplyStyle and SetTexts change nothing on an
        /// instance made this way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ClientFinancialCashEquityMarginDetails()
        {
        }

        /// <summary>
        /// Used when the native object already exists; after the base takes the handle, the nib is
        /// instantiated so its outlets reach the setters below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ClientFinancialCashEquityMarginDetails(System.IntPtr handle) : base(handle)
        {
            // Passing this as owner connects the nib's outlets to this instance; null means no
            // instantiation options.
            this.CreateNib().Instantiate(this, null);
        }

        /// <summary>
        /// Gives all twelve labels, captions and values alike, right alignment and the same regular
        /// value style; the disclaimer view is not styled here. Any label whose outlet is null is
        /// skipped, so a call before the nib loads or after ReleaseDesignerOutlets leaves that
        /// label untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ApplyStyle(bool animate = false)
        {
            if (this.accountValue != null)
            {
                this.accountValue.Alignment = UITextAlignment.Right;
                this.accountValue.StyleText = this.LabelStyles.LabelValueRegularStyle;
            }

            if (this.totalMarketLabel != null)
            {
                this.totalMarketLabel.Alignment = UITextAlignment.Right;
                this.totalMarketLabel.StyleText = this.LabelStyles.LabelValueRegularStyle;
            }

            if (this.accountValueLabel != null)
            {
                this.accountValueLabel.Alignment = UITextAlignment.Right;
                this.accountValueLabel.StyleText = this.LabelStyles.LabelValueRegularStyle;
            }

            if (this.availableToTradeLabel != null)
            {
                this.availableToTradeLabel.Alignment = UITextAlignment.Right;
                this.availableToTradeLabel.StyleText = this.LabelStyles.LabelValueRegularStyle;
            }

            if (this.cashBalanceLabel != null)
            {
                this.cashBalanceLabel.Alignment = UITextAlignment.Right;
                this.cashBalanceLabel.StyleText = this.LabelStyles.LabelValueRegularStyle;
            }

            if (this.profitLossLabel != null)
            {
                this.profitLossLabel.Alignment = UITextAlignment.Right;
                this.profitLossLabel.StyleText = this.LabelStyles.LabelValueRegularStyle;
            }

            if (this.availableToTradeValue != null)
            {
                this.availableToTradeValue.Alignment = UITextAlignment.Right;
                this.availableToTradeValue.StyleText = this.LabelStyles.LabelValueRegularStyle;
            }

            if (this.cashBalanceValue != null)
            {
                this.cashBalanceValue.Alignment = UITextAlignment.Right;
                this.cashBalanceValue.StyleText = this.LabelStyles.LabelValueRegularStyle;
            }

            if (this.unsettledCashLabel != null)
            {
                this.unsettledCashLabel.Alignment = UITextAlignment.Right;
                this.unsettledCashLabel.StyleText = this.LabelStyles.LabelValueRegularStyle;
            }

            if (this.profitLossValue != null)
            {
                this.profitLossValue.Alignment = UITextAlignment.Right;
                this.profitLossValue.StyleText = this.LabelStyles.LabelValueRegularStyle;
            }

            if (this.totalMarketValue != null)
            {
                this.totalMarketValue.Alignment = UITextAlignment.Right;
                this.totalMarketValue.StyleText = this.LabelStyles.LabelValueRegularStyle;
            }

            if (this.unsettledCashValue != null)
            {
                this.unsettledCashValue.Alignment = UITextAlignment.Right;
                this.unsettledCashValue.StyleText = this.LabelStyles.LabelValueRegularStyle;
            }
        }

        /// <summary>
        /// Setter-only outlet: the nib connection writes the label here and there is no getter, so
        /// the methods above read the field directly. Every outlet below follows the same pattern.
        /// </summary>
        [Outlet]
        CiLabel AccountValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.accountValue = value;
            }
        }

        [Outlet]
        CiLabel AccountValueLabel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set 
            {
                this.accountValueLabel = value;
            }
        }

        [Outlet]
        CiLabel AvailableToTradeLabel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.availableToTradeLabel = value;
            }
        }

        [Outlet]
        CiLabel AvailableToTradeValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.availableToTradeValue = value;
            }
        }

        [Outlet]
        CiLabel CashBalanceLabel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.cashBalanceLabel = value;
            }
        }

        [Outlet]
        CiLabel CashBalanceValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.cashBalanceValue = value;
            }
        }

        /// <summary>
        /// The only outlet that is not a CiLabel; SetTexts fills its DisclaimerText, but ApplyStyle
        /// does not touch it.
        /// </summary>
        [Outlet]
        CashEquityDisclaimerView DisclaimerView
        {
            [MethodImpl(MethodImplOptions.NoInlining)] 
            set
            {
                this.disclaimerView = value;
            }
        }

        [Outlet]
        CiLabel ProfitLossLabel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.profitLossLabel = value;
            }
        }

        [Outlet]
        CiLabel ProfitLossValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.profitLossValue = value;
            }
        }

        [Outlet]
        CiLabel TotalMarketLabel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.totalMarketLabel = value;
            }
        }

        [Outlet]
        CiLabel TotalMarketValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.totalMarketValue = value;
            }
        }

        [Outlet]
        CiLabel UnsettledCashLabel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.unsettledCashLabel = value;
            }
        }

        [Outlet]
        CiLabel UnsettledCashValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.unsettledCashValue = value;
            }
        }

        /// <summary>
        /// Adds no bindings beyond those made by the base class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Bind(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, IClientFinancialOverviewViewModel> set)
        {
            base.Bind(set);
        }

        /// <summary>
        /// Only the six caption labels and the disclaimer get text here, each from a UiConstants
        /// string; no value label, accountValue included, is written by this method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void SetTexts()
        {
            // set label text, and disclaimer text
            if (this.accountValueLabel != null)
                this.accountValueLabel.Text = UiConstants.ConstantClientFinancialsLabels.AccountValue;

            if (this.availableToTradeLabel != null)
                this.availableToTradeLabel.Text = UiConstants.ConstantClientFinancialsLabels.AvailableToTrade;

            if (this.cashBalanceLabel != null)
                this.cashBalanceLabel.Text = UiConstants.ConstantClientFinancialsLabels.CashBalance;

            if (this.profitLossLabel != null)
                this.profitLossLabel.Text = UiConstants.ConstantClientFinancialsLabels.ProfitLoss;

            // The caption field totalMarketLabel receives the TotalMarketValue string.
            if (this.totalMarketLabel != null)
                this.totalMarketLabel.Text = UiConstants.ConstantClientFinancialsLabels.TotalMarketValue;

            if (this.unsettledCashLabel != null)
                this.unsettledCashLabel.Text = UiConstants.ConstantClientFinancialsLabels.UnsettledCash;

            // DisclaimerText is a property of CashEquityDisclaimerView, so the note goes to that
            // view rather than being set as plain label text.
            if (this.disclaimerView != null)
                this.disclaimerView.DisclaimerText = UiConstants.ConstantClientFinancialsLabels.CashEquityShareDealingNote;
        }

        /// <summary>
        /// Drops the references to all thirteen outlets in one place; it does not reset the texts
        /// or styles already applied to those views.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ReleaseDesignerOutlets()
        {
            this.totalMarketLabel = null;
            this.accountValue = null;
            this.profitLossLabel = null;
            this.cashBalanceLabel = null;
            this.availableToTradeLabel = null;
            this.accountValueLabel = null;
            this.disclaimerView = null;
            this.totalMarketValue = null;
            this.profitLossValue = null;
            this.unsettledCashLabel = null;
            this.cashBalanceValue = null;
            this.availableToTradeValue = null;
            this.unsettledCashValue = null;
        }
    }
}

/*
 * Base for cash-equity order summary views: it loads a nib named by LayoutId into itself, styles
 * ten labels with four styles supplied by subclasses, and fills in the fixed caption texts.
 * Initialize runs LoadXib, ApplyStyle and then Bind. Loading must come first because the label
 * outlets are connected only once the nib is loaded with this view as owner. None of the
 * constructors calls Initialize, so a subclass or caller must do so. AssignOneTimeValues sets
 * captions only; the value labels are not set here.
 */
using System;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using MvvmCross.Platforms.Ios.Binding;
using Foundation;
using ObjCRuntime;
using UIKit;

namespace FenvaRex.Mobile.iOS.Controls.Transactions.Base
{
    public abstract class CashEquityOrderSummaryViewBase : OrderSummaryViewBase
    {
        #region Fields
        private UIView _currentView;
        /// <summary>
        /// Default nib name returned by LayoutId.
        /// </summary>
        private readonly string _layoutId = "CashEquityOrderSummaryView";
        #endregion

        #region Properties
        /// <summary>
        /// Each caption label uses OptionNameStyle and its value label uses OptionValueStyle,
        /// except the total pair, which has its own two styles.
        /// </summary>
        protected abstract LabelStyle OptionNameStyle { get; }
        protected abstract LabelStyle OptionValueStyle { get; }
        protected abstract LabelStyle TotalLabelStyle { get; }
        protected abstract LabelStyle TotalValueLabelStyle { get; }
        #endregion

        #region Life Cycle
        protected CashEquityOrderSummaryViewBase() : base()
        {

        }

        protected CashEquityOrderSummaryViewBase(System.Drawing.RectangleF bounds) : base(bounds)
        {
        }

        protected CashEquityOrderSummaryViewBase(IntPtr handle) : base(handle)
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// Virtual so a subclass can load a different nib, which needs the same outlets for
        /// ApplyStyle to find its labels.
        /// </summary>
        public virtual string LayoutId
        {
            get
            {
                return _layoutId;
            }
        }

        /// <summary>
        /// An empty override, so the last step of Initialize does nothing unless a subclass
        /// overrides it.
        /// </summary>
        protected override void Bind()
        {
        }

        protected virtual void ApplyStyle()
        {
            CommissionLabel.SetStyle(OptionNameStyle);
            CommissionValueLabel.SetStyle(OptionValueStyle);
            TaxesLabel.SetStyle(OptionNameStyle);
            TaxesValueLabel.SetStyle(OptionValueStyle);
            FxConversionLabel.SetStyle(OptionNameStyle);
            FxConversionValueLabel.SetStyle(OptionValueStyle);
            TotalLabel.SetStyle(TotalLabelStyle);
            TotalValueLabel.SetStyle(TotalValueLabelStyle);
            ValueOfSharesLabel.SetStyle(OptionNameStyle);
            ValueOfSharesValueLabel.SetStyle(OptionValueStyle);
        }

        protected override void Initialize()
        {
            LoadXib();
            ApplyStyle();
            Bind();
        }

        protected override void AssignOneTimeValues()
        {
            CommissionLabel.Text = Resources.Strings.Transactions.CostOfTransaction.CommissionLabel;
            TaxesLabel.Text = Resources.Strings.Transactions.CostOfTransaction.TaxesLabel;
            TotalLabel.Text = Resources.Strings.Transactions.CostOfTransaction.TotalLabel;
            FxConversionLabel.Text = Resources.Strings.Transactions.CostOfTransaction.FXConversionLabel;
            ValueOfSharesLabel.Text = Resources.Strings.Transactions.CostOfTransaction.ValueOfSharesLabel;
        }

        private void LoadXib()
        {
            string xibName = LayoutId;
            // Loading with this as owner connects the nib's outlets to this view's properties, and
            // only the first top-level object is kept. If that object is not a UIView, the cast
            // yields null and the next line throws NullReferenceException.
            _currentView = Runtime.GetNSObject(NSBundle.MainBundle.LoadNib(xibName, this, null).ValueAt(0)) as UIView;
            // The loaded view is sized to Bounds once, at load time.
            _currentView.Frame = Bounds;
            AddSubview(_currentView);
        }
        #endregion

        #region Designer References
        [Foundation.Outlet]
        private UILibrary.CiLabel CommissionLabel { get; set; }

        [Foundation.Outlet]
        private UILibrary.CiLabel CommissionValueLabel { get; set; }

        [Foundation.Outlet]
        private UILibrary.CiLabel TaxesLabel { get; set; }

        [Foundation.Outlet]
        private UILibrary.CiLabel TaxesValueLabel { get; set; }

        [Foundation.Outlet]
        private UILibrary.CiLabel TotalLabel { get; set; }

        [Foundation.Outlet]
        private UILibrary.CiLabel TotalValueLabel { get; set; }

        [Foundation.Outlet]
        private UILibrary.CiLabel FxConversionLabel { get; set; }

        [Foundation.Outlet]
        private UILibrary.CiLabel FxConversionValueLabel { get; set; }

        [Foundation.Outlet]
        private UILibrary.CiLabel ValueOfSharesLabel { get; set; }

        [Foundation.Outlet]
        private UILibrary.CiLabel ValueOfSharesValueLabel { get; set; }

        [Foundation.Outlet]
        private UIView View { get; set; }

        [Foundation.Outlet]
        private UIView ContainerView { get; set; }

        /// <summary>
        /// Clears all twelve outlets, including View and ContainerView.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {

            CommissionLabel = null;
            CommissionValueLabel = null;
            TaxesLabel = null;
            TaxesValueLabel = null;
            TotalLabel = null;
            TotalValueLabel = null;
            FxConversionLabel = null;
            FxConversionValueLabel = null;
            ValueOfSharesLabel = null;
            ValueOfSharesValueLabel = null;
            View = null;
            ContainerView = null;
        }
        #endregion
    }
}

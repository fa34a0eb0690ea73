/*
 * Nib-backed MvvmCross view with five outlets, four labels and a separator, which the native
 * loader assigns through write-only outlet setters into private fields. The nib is loaded once in
 * the static constructor. SetLabelsStyle restyles one label. Bind ties the ActualValue outlet to
 * ActualOrderValueWithSpreadText on its binding context. ReleaseDesignerOutlets disposes every
 * outlet field.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using FenvaRex.Mobile.Core.ViewModels.Showrooms.Instruments;
using FenvaRex.Mobile.iOS.Constants;
using FenvaRex.Mobile.iOS.UILibrary;
using Foundation;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Binding.Views;
using UIKit;

namespace FenvaRex.Mobile.iOS.Views.Portfolio
{
    [DesignTimeVisible(true)]
    [Register(nameof(CryptoOrderConfirmationSummarySegmentsView))]
    public class CryptoOrderConfirmationSummarySegmentsView : MvxView
    {
        /// <summary>
        /// Loaded once by the static constructor from a nib named after this class in the main
        /// bundle; Key holds the same class name as an NSString.
        /// </summary>
        public static readonly UINib Nib;
        public static readonly NSString Key = new NSString(nameof(CryptoOrderConfirmationSummarySegmentsView));

        private CiLabel _actualValueTextLabel;
        private CiLabel _feesLabel;
        private CiLabel _feesValueTextLabel;
        private UIView _separatorView;
        private CiLabel _valueLabel;

        /// <summary>
        /// A static constructor runs before the type is first used, so Nib is set before any caller
        /// reads it.
        /// </summary>
        static CryptoOrderConfirmationSummarySegmentsView()
        {
            Nib = UINib.FromName(nameof(CryptoOrderConfirmationSummarySegmentsView), NSBundle.MainBundle);
        }

        public CryptoOrderConfirmationSummarySegmentsView(RectangleF bounds) : base(bounds)
        { }

        /// <summary>
        /// Handle constructor, used when the native object already exists, as when the view is
        /// created from the nib.
        /// </summary>
        public CryptoOrderConfirmationSummarySegmentsView(IntPtr handle) : base(handle)
        { }

        public CryptoOrderConfirmationSummarySegmentsView(CoreGraphics.CGRect frame) : base(frame)
        { }

        /// <summary>
        /// Outlet setters are write-only and are called by the runtime when the nib loads; until
        /// then every outlet field is null.
        /// </summary>
        [Outlet]
        private CiLabel ActualValue
        {
            set => _actualValueTextLabel = value;
        }

        [Outlet]
        private CiLabel FeesLabel
        {
            set => _feesLabel = value;
        }

        [Outlet]
        private CiLabel FeesValue
        {
            set => _feesValueTextLabel = value;
        }

        [Outlet]
        private UIView Separator
        {
            set => _separatorView = value;
        }

        [Outlet]
        private CiLabel ValueLabel
        {
            set => _valueLabel = value;
        }

        /// <summary>
        /// Dereferences _valueLabel, so it must run only after outlets are connected or it throws
        /// NullReferenceException.
        /// </summary>
        private void SetLabelsStyle()
        {
            _valueLabel.Font = CryptoAssetsStyleConstants.ActualValueLabelFont;
            _valueLabel.TextColor = CryptoAssetsStyleConstants.ActualValueLabelColor;
        }

        private void SetTexts()
        { }

        private void Initialize()
        {
            SetLabelsStyle();
            SetTexts();
        }

        /// <summary>
        /// The binding source is typed as CryptoPlaceOrderTransactionDetailsViewController. Only
        /// the actual value label is bound, and nothing takes effect until Apply runs.
        /// </summary>
        private void Bind()
        {
            var set = this.CreateBindingSet<CryptoOrderConfirmationSummarySegmentsView, CryptoPlaceOrderTransactionDetailsViewController>();

            set.Bind(_actualValueTextLabel).To(vm => vm.ActualOrderValueWithSpreadText);

            set.Apply();
        }

        /// <summary>
        /// Each outlet is disposed and then nulled, so the null checks make a second call do
        /// nothing.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            if (_actualValueTextLabel != null)
            {
                _actualValueTextLabel.Dispose();
                _actualValueTextLabel = null;
            }

            if (_feesLabel != null)
            {
                _feesLabel.Dispose();
                _feesLabel = null;
            }

            if (_feesValueTextLabel != null)
            {
                _feesValueTextLabel.Dispose();
                _feesValueTextLabel = null;
            }

            if (_separatorView != null)
            {
                _separatorView.Dispose();
                _separatorView = null;
            }

            if (_valueLabel != null)
            {
                _valueLabel.Dispose();
                _valueLabel = null;
            }
        }
    }
}

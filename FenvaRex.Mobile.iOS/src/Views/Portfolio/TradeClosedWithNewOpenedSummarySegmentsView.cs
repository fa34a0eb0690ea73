/*
 * Nib-backed MvvmCross view with three prompt and value label pairs, two separators and a
 * container view, each assigned through a write-only outlet setter during nib loading.
 * AwakeFromNib calls Initialize, which gives each prompt label its own font and a shared text
 * color, and then an empty Bind. ReleaseDesignerOutlets disposes and nulls all nine outlet fields.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using FenvaRex.Mobile.Core.Enums.Showroom.Instruments;
using FenvaRex.Mobile.Core.Enums.UILibrary.View;
using FenvaRex.Mobile.Core.Schemes.Tiles;
using FenvaRex.Mobile.Core.Schemes.UILibrary.Views;
using FenvaRex.Mobile.iOS.Constants;
using FenvaRex.Mobile.iOS.Converters;
using FenvaRex.Mobile.iOS.Extensions;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.Views.Providers;
using FenvaRex.Mobile.iOS.Views.Providers.Modes;
using Foundation;
using MvvmCross.Platforms.Ios.Binding.Views;
using UIKit;

namespace FenvaRex.Mobile.iOS.Views.Portfolio
{
    [DesignTimeVisible(true)]
    [Register(nameof(TradeClosedWithNewOpenedSummarySegmentsView))]
    public class TradeClosedWithNewOpenedSummarySegmentsView : MvxView
    {
        /// <summary>
        /// Created once in the static constructor from a nib named after this class in the main
        /// bundle; Key holds the class name as an NSString.
        /// </summary>
        public static readonly UINib Nib;
        public static readonly NSString Key = new NSString(nameof(TradeClosedWithNewOpenedSummarySegmentsView));

        /// <summary>
        /// All nine fields stay null until the nib loads and the matching outlet setters run.
        /// </summary>
        private CiLabel _currentLabel;
        private UIView _currentSeparatorView;
        private CiLabel _currentValueTextLabel;
        private CiLabel _marginLabel;
        private UIView _marginSeparatorView;
        private CiLabel _marginValueTextLabel;
        private CiLabel _newPositionQtyLabel;
        private UIView _newPositionQtyTextView;
        private CiLabel _newPositionQtyValueTextLabel;

        static TradeClosedWithNewOpenedSummarySegmentsView()
        {
            Nib = UINib.FromName(nameof(TradeClosedWithNewOpenedSummarySegmentsView), NSBundle.MainBundle);
        }

        /// <summary>
        /// Code-only constructor. A view made this way is not loaded from the nib, so its outlets
        /// stay null and AwakeFromNib does not run for it.
        /// </summary>
        public TradeClosedWithNewOpenedSummarySegmentsView(RectangleF bounds) : base(bounds)
        {
        }

        /// <summary>
        /// Handle constructor, used when the native object already exists, such as when the runtime
        /// creates the view from the nib.
        /// </summary>
        public TradeClosedWithNewOpenedSummarySegmentsView(IntPtr handle) : base(handle)
        {
        }

        public TradeClosedWithNewOpenedSummarySegmentsView(CoreGraphics.CGRect frame) : base(frame)
        {
        }

        [Outlet]
        private CiLabel CurrentLabel
        {
            set => _currentLabel = value;
        }

        [Outlet]
        private UIView CurrentSeparator
        {
            set => _currentSeparatorView = value;
        }

        [Outlet]
        private CiLabel CurrentValue
        {
            set => _currentValueTextLabel = value;
        }

        [Outlet]
        private CiLabel MarginLabel
        {
            set => _marginLabel = value;
        }

        [Outlet]
        private UIView MarginSeparator
        {
            set => _marginSeparatorView = value;
        }

        [Outlet]
        private CiLabel MarginValue
        {
            set => _marginValueTextLabel = value;
        }

        [Outlet]
        private CiLabel NewPositionQtyLabel
        {
            set => _newPositionQtyLabel = value;
        }

        [Outlet]
        private CiLabel NewPositionQtyValue
        {
            set => _newPositionQtyValueTextLabel = value;
        }

        /// <summary>
        /// This outlet fills _newPositionQtyTextView, so the outlet and field names differ.
        /// Renaming the property also requires updating the nib connection that uses its name.
        /// </summary>
        [Outlet]
        private UIView PositionQtyContainer
        {
            set => _newPositionQtyTextView = value;
        }

        /// <summary>
        /// Dereferences the three prompt labels, so it must run after outlets are connected; the
        /// value labels, separators and container keep their nib styling.
        /// </summary>
        private void SetLabelsStyle()
        {
            _currentLabel.Font = CryptoAssetsStyleConstants.TradeClosedWithNewOpenedCurrentLabelLabelFont;
            _currentLabel.TextColor = CryptoAssetsStyleConstants.PortfolioTradeTetxColor;
            _marginLabel.Font = CryptoAssetsStyleConstants.TradeClosedWithNewOpenedMarginPromptLabelFont;
            _marginLabel.TextColor = CryptoAssetsStyleConstants.PortfolioTradeTetxColor;
            _newPositionQtyLabel.Font = CryptoAssetsStyleConstants.TradeClosedWithNewOpenedPositionQtyLabelFont;
            _newPositionQtyLabel.TextColor = CryptoAssetsStyleConstants.PortfolioTradeTetxColor;
        }

        private void Initialize()
        {
            SetLabelsStyle();
        }

        /// <summary>
        /// Left empty, so no data bindings are created for this view.
        /// </summary>
        private void Bind()
        {
        }

        /// <summary>
        /// Runs the base first, then styling, then binding. Outlets are already connected here,
        /// which Initialize relies on.
        /// </summary>
        public override void AwakeFromNib()
        {
            base.AwakeFromNib();

            Initialize();
            Bind();
        }

        /// <summary>
        /// Nulls each field after disposing it, so a repeated call skips every outlet.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            if (_currentLabel != null)
            {
                _currentLabel.Dispose();
                _currentLabel = null;
            }

            if (_currentSeparatorView != null)
            {
                _currentSeparatorView.Dispose();
                _currentSeparatorView = null;
            }

            if (_currentValueTextLabel != null)
            {
                _currentValueTextLabel.Dispose();
                _currentValueTextLabel = null;
            }

            if (_marginLabel != null)
            {
                _marginLabel.Dispose();
                _marginLabel = null;
            }

            if (_marginSeparatorView != null)
            {
                _marginSeparatorView.Dispose();
                _marginSeparatorView = null;
            }

            if (_marginValueTextLabel != null)
            {
                _marginValueTextLabel.Dispose();
                _marginValueTextLabel = null;
            }

            if (_newPositionQtyLabel != null)
            {
                _newPositionQtyLabel.Dispose();
                _newPositionQtyLabel = null;
            }

            if (_newPositionQtyValueTextLabel != null)
            {
                _newPositionQtyValueTextLabel.Dispose();
                _newPositionQtyValueTextLabel = null;
            }

            if (_newPositionQtyTextView != null)
            {
                _newPositionQtyTextView.Dispose();
                _newPositionQtyTextView = null;
            }
        }
    }
}

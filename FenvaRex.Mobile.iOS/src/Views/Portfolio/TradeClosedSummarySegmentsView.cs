/*
 * Nib-backed MvvmCross view with two prompt and value label pairs and a separator, all assigned
 * through write-only outlet setters when the nib loads. AwakeFromNib runs once the outlets are
 * connected. It calls Initialize, which styles the two prompt labels, and then an empty Bind.
 * ReleaseDesignerOutlets disposes and nulls each outlet.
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
    [Register(nameof(TradeClosedSummarySegmentsView))]
    public class TradeClosedSummarySegmentsView : MvxView
    {
        /// <summary>
        /// Loaded once by the static constructor from a nib named after the class in the main
        /// bundle; Key holds the class name as an NSString.
        /// </summary>
        public static readonly UINib Nib;
        public static readonly NSString Key = new NSString(nameof(TradeClosedSummarySegmentsView));

        /// <summary>
        /// These fields stay null until the runtime calls the matching outlet setters during nib
        /// loading.
        /// </summary>
        private CiLabel _entryPriceLabel;
        private CiLabel _entryPriceValueTextLabel;
        private UIView _separatorView;
        private CiLabel _statusLabel;
        private CiLabel _statusValueTextLabel;

        static TradeClosedSummarySegmentsView()
        {
            Nib = UINib.FromName(nameof(TradeClosedSummarySegmentsView), NSBundle.MainBundle);
        }

        public TradeClosedSummarySegmentsView(RectangleF bounds) : base(bounds)
        {
        }

        public TradeClosedSummarySegmentsView(IntPtr handle) : base(handle)
        {
        }

        public TradeClosedSummarySegmentsView(CoreGraphics.CGRect frame) : base(frame)
        {
        }

        [Outlet]
        private CiLabel EntryPriceLabel
        {
            set => _entryPriceLabel = value;
        }

        [Outlet]
        private CiLabel EntryPriceValue
        {
            set => _entryPriceValueTextLabel = value;
        }

        [Outlet]
        private UIView Separator
        {
            set => _separatorView = value;
        }

        [Outlet]
        private CiLabel StatusLabel
        {
            set => _statusLabel = value;
        }

        [Outlet]
        private CiLabel StatusValue
        {
            set => _statusValueTextLabel = value;
        }

        /// <summary>
        /// Only the two prompt labels get fonts here, and both share one text color; the value
        /// labels and separator keep the nib's styling.
        /// </summary>
        private void SetLabelsStyle()
        {
            _statusLabel.Font = CryptoAssetsStyleConstants.PortfolioTradeStatusLabelFont;
            _statusLabel.TextColor = CryptoAssetsStyleConstants.PortfolioTradeTetxColor;
            _entryPriceLabel.Font = CryptoAssetsStyleConstants.PortfolioTradeStatusEntryPriceLabelFont;
            _entryPriceLabel.TextColor = CryptoAssetsStyleConstants.PortfolioTradeTetxColor;
        }

        private void Initialize()
        {
            SetLabelsStyle();
        }

        /// <summary>
        /// Left empty, so this view creates no data bindings.
        /// </summary>
        private void Bind()
        {
        }

        /// <summary>
        /// base.AwakeFromNib runs first. Outlets are connected by this point, so Initialize can
        /// dereference the label fields without null checks.
        /// </summary>
        public override void AwakeFromNib()
        {
            base.AwakeFromNib();

            Initialize();
            Bind();
        }

        /// <summary>
        /// Disposes each outlet that is still set and nulls its field, so a repeated call does
        /// nothing.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            if (_entryPriceLabel != null)
            {
                _entryPriceLabel.Dispose();
                _entryPriceLabel = null;
            }

            if (_entryPriceValueTextLabel != null)
            {
                _entryPriceValueTextLabel.Dispose();
                _entryPriceValueTextLabel = null;
            }

            if (_separatorView != null)
            {
                _separatorView.Dispose();
                _separatorView = null;
            }

            if (_statusLabel != null)
            {
                _statusLabel.Dispose();
                _statusLabel = null;
            }

            if (_statusValueTextLabel != null)
            {
                _statusValueTextLabel.Dispose();
                _statusValueTextLabel = null;
            }
        }
    }
}

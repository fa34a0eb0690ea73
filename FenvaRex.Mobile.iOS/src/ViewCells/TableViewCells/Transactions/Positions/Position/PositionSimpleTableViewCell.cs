/*
 * A nib-backed position cell with no take-profit or stop-loss row. The nib loader fills the
 * private outlet setters, whose backing fields supply the base class's abstract view properties.
 * SetMarketStatusConstraints shows or hides the market-status badge and sets the gap between the
 * market name and the badge. ReleaseDesignerOutlets disposes the outlet objects.
 */
using UIKit;
using FenvaRex.Mobile.Core.PresentationObjects.Positions;
using FenvaRex.Mobile.Core.Utilities.Formatters;
using FenvaRex.Mobile.iOS.Controls;
using FenvaRex.Mobile.iOS.Extensions.Binding;
using FenvaRex.Mobile.iOS.Utilities;
using FenvaRex.Mobile.UITests.Backdoors.Controls;
using FenvaRex.Mobile.UITests.Backdoors.Contracts;
using FenvaRex.Mobile.UITests.Backdoors.Extensions;
using FenvaRex.Mobile.iOS.Shared.Controls;
using FenvaRex.Mobile.iOS.UILibrary;
using Foundation;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.iOS.Bundles.Drawables;
using FenvaRex.Mobile.iOS.Constants.Fonts;
using FenvaRex.Mobile.Shared.Abstractions.Core.Application.Infrastructure.Interfaces.Formatters;
using FenvaRex.Mobile.Shared.Abstractions.Core.Application.Services.Interfaces;
using FenvaRex.Mobile.Shared.Abstractions.Core.Presentation.Platform.Interfaces.Device;
using FenvaRex.Mobile.Shared.Abstractions.Core.Presentation.Resources.Converters;
using FenvaRex.Mobile.Shared.Abstractions.Core.Presentation.Resources.Providers.Icons;
using FenvaRex.Mobile.Shared.Abstractions.Core.System.Interfaces.Culture;
using FenvaRex.Mobile.Shared.Abstractions.Core.System.Interfaces.Values;
using FenvaRex.Mobile.Core.Utilities.Constants;
using SOLRIRO.Common.Lib.Formatting.Abstraction;
using SOLRIRO.Shared.Constants.Colours;
using SOLRIRO.Shared.Constants.Keys;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Transactions.Positions.Position
{
    [Register("PositionSimpleTableViewCell")]
    public class PositionSimpleTableViewCell : PositionTableViewCellBase
    {
        public static readonly NSString Key = new NSString("PositionSimpleTableViewCell");
        /// <summary>
        /// Loaded once, in the static constructor, from the main bundle under the same name the
        /// class is registered with.
        /// </summary>
        public static readonly UINib Nib;

        private bool _marketStatusVisible;

        private UIView _backgroundView;
        private CiLabel _detailsLabel;
        private CiLabel _marketNameLabel;
        private NSLayoutConstraint _marketNameToMarketStatusConstraint;
        private MarketStatusView _marketStatusView;
        private CiLabel _pnlLabel;
        private UIView _separatorView;

        static PositionSimpleTableViewCell()
        {
            Nib = UINib.FromName("PositionSimpleTableViewCell", NSBundle.MainBundle);
        }

        public override UIView ViewBackground => _backgroundView;

        protected override CiLabel LabelMarketName => _marketNameLabel;

        protected override CiLabel LabelDetails => _detailsLabel;

        protected override CiLabel LabelPnl => _pnlLabel;

        protected override UIView ViewSeparator => _separatorView;
        protected override MarketStatusView ViewMarketStatus => _marketStatusView;

        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
            // Uses a fixed radius of 8, unlike the full cell, which derives its radius from the
            // badge height on each layout.
            _marketStatusView.Layer.CornerRadius = 8;
        }

        /// <summary>
        /// Hiding the badge and zeroing the constant together means the name keeps no leftover gap
        /// when there is no badge.
        /// </summary>
        protected override void SetMarketStatusConstraints(bool isMarketStatusVisible)
        {
            _marketStatusVisible = isMarketStatusVisible;

            if (isMarketStatusVisible)
            {
                _marketStatusView.Hidden = false;
                // The visible gap is 5 times whatever ScreenDimensionExtensions.PointConverter
                // returns for 1, so it scales the same way as other converted sizes in these
                // cells.
                _marketNameToMarketStatusConstraint.Constant = 5 * ScreenDimensionExtensions.PointConverter(1);
            }
            else
            {
                _marketStatusView.Hidden = true;
                _marketNameToMarketStatusConstraint.Constant = 0;
            }
        }

        /// <summary>
        /// Write-only outlets: the nib loader assigns them by name, and code reads the backing
        /// fields only.
        /// </summary>
        [Outlet]
        private UIView BackgroundView
        {
            set { _backgroundView = value; }
        }

        [Outlet]
        private CiLabel DetailsLabel
        {
            set { _detailsLabel = value; }
        }

        [Outlet]
        private CiLabel MarketNameLabel
        {
            set { _marketNameLabel = value; }
        }

        [Outlet]
        private NSLayoutConstraint MarketNameToMarketStatusConstraint
        {
            set { _marketNameToMarketStatusConstraint = value; }
        }

        [Outlet]
        private MarketStatusView MarketStatusView
        {
            set { _marketStatusView = value; }
        }

        /// <summary>
        /// The explicit name maps this property to the nib outlet called "PnLLabel", whose casing
        /// differs from the property name.
        /// </summary>
        [Outlet("PnLLabel")]
        private CiLabel PnlLabel
        {
            set { _pnlLabel = value; }
        }

        [Outlet]
        private UIView SeparatorView
        {
            set { _separatorView = value; }
        }

        /// <summary>
        /// Disposes each connected outlet and nulls its field. The null checks mean any outlet that
        /// was never connected is skipped, and a second call does nothing.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            if (_backgroundView != null)
            {
                _backgroundView.Dispose();
                _backgroundView = null;
            }

            if (_detailsLabel != null)
            {
                _detailsLabel.Dispose();
                _detailsLabel = null;
            }

            if (_marketNameLabel != null)
            {
                _marketNameLabel.Dispose();
                _marketNameLabel = null;
            }

            if (_marketNameToMarketStatusConstraint != null)
            {
                _marketNameToMarketStatusConstraint.Dispose();
                _marketNameToMarketStatusConstraint = null;
            }

            if (_marketStatusView != null)
            {
                _marketStatusView.Dispose();
                _marketStatusView = null;
            }

            if (_pnlLabel != null)
            {
                _pnlLabel.Dispose();
                _pnlLabel = null;
            }

            if (_separatorView != null)
            {
                _separatorView.Dispose();
                _separatorView = null;
            }
        }
    }
}

/*
 * Backs a nib-loaded table cell for a collapsed netted position in its simple layout. The nib is
 * loaded once into the static Nib, and UIKit fills the private fields through the write-only
 * [Outlet] setters while the cell is unarchived. AwakeFromNib then restyles and constrains those
 * outlets, so it relies on every outlet it touches being connected. The overridden properties hand
 * selected outlets to the members PositionAggregateTableViewCellBase declares, and
 * ReleaseDesignerOutlets disposes the views and clears the fields through the same setters.
 */
using MvvmCross.Platforms.Ios.Binding.Views;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Netted;
using FenvaRex.Mobile.Core.ViewModels.Transaction.Positions;
using FenvaRex.Mobile.Application.UiLibrary.ApplicationStyles;
using FenvaRex.Mobile.iOS.Controls;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.Utilities.Styling;
using FenvaRex.Mobile.iOS.ValueConverters;
using Foundation;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Transactions.Positions.Position
{
    /// <summary>
    /// Netted position cell view
    /// </summary>
    [Register("PositionNettedCollapsedSimpleTableViewCell")]
    public class PositionNettedCollapsedSimpleTableViewCell : PositionAggregateTableViewCellBase
    {
        #region Constants

        /// <summary>
        /// Same string as the Register name and the nib name, so the identifier, the Objective-C
        /// class name and the nib file line up.
        /// </summary>
        public static readonly NSString Key = new NSString("PositionNettedCollapsedSimpleTableViewCell");
        /// <summary>
        /// Set once by the static constructor and shared by every instance of this cell type.
        /// </summary>
        public static readonly UINib Nib;

        #endregion


        #region Declare Outlet(s) and View(s)

        /// <summary>
        /// Backing fields for the designer outlets; each is written only by its matching [Outlet]
        /// setter, including the null written back when outlets are released.
        /// </summary>
        private UIView _background2Separator;
        private UIView _background2View;
        private UIView _background3Separator;
        private UIView _background3View;
        private UIView _backgroundView;
        private UIView _bottomSeparatorView;
        private CiLabel _detailsLabel;
        private UIView _leftSideView;
        private UIView _mainBackgroundView;
        private CiLabel _marketNameLabel;
        private NSLayoutConstraint _marketNameToMarketStatusConstraint;
        private MarketStatusView _marketStatusView;
        private CiLabel _pnlLabel;
        private UIView _rightSideView;
        private UIView _separatorView;

        #endregion


        #region Initialize

        /// <summary>
        /// Runs once, before the first use of the type, so the nib is looked up in the main bundle
        /// a single time rather than once per cell.
        /// </summary>
        static PositionNettedCollapsedSimpleTableViewCell()
        {
            Nib = UINib.FromName("PositionNettedCollapsedSimpleTableViewCell", NSBundle.MainBundle);
        }

        #endregion


        #region Overridden properties

        /// <summary>
        /// ViewBackground maps to the main background view, not to _backgroundView; in this class
        /// _backgroundView only serves as the container for the inset constraints in AwakeFromNib
        /// and is released with the other outlets.
        /// </summary>
        public override UIView ViewBackground => _mainBackgroundView;

        public override CiLabel LabelMarketName => _marketNameLabel;

        public override MarketStatusView ViewMarketStatus => _marketStatusView;

        /// <summary>
        /// Exposes the nib's constraint between the market name and the status view; it is null if
        /// that outlet is not connected in the nib.
        /// </summary>
        public override NSLayoutConstraint ConstraintMarketNameToMarketStatus => _marketNameToMarketStatusConstraint;

        protected override CiLabel LabelDetails => _detailsLabel;

        protected override CiLabel LabelPnl => _pnlLabel;

        #endregion


        #region Overridden methods

        /// <summary>
        /// Base setup runs first and the local settings follow, so these border and visibility
        /// values win over anything the base applies to the same views.
        /// </summary>
        public override void AwakeFromNib()
        {
            base.AwakeFromNib();

            // The second separator is forced visible, and the border on it and on the main
            // background is removed by clearing the colour and setting the width to zero.
            _background2Separator.Hidden = false;
            _mainBackgroundView.Layer.BorderColor = null;
            _background2Separator.Layer.BorderColor = null;
            _mainBackgroundView.Layer.BorderWidth = 0;
            _background2Separator.Layer.BorderWidth = 0;
            // Constraint arithmetic is first.attr = second.attr * 1 + constant: the second
            // background starts 0.5 points below the container top, and its bottom is flush with
            // the container bottom.
            _backgroundView.AddConstraint(NSLayoutConstraint.Create(_background2View, NSLayoutAttribute.Top,
                NSLayoutRelation.Equal, _backgroundView, NSLayoutAttribute.Top, 1, 0.5f));
            _backgroundView.AddConstraint(NSLayoutConstraint.Create(_backgroundView, NSLayoutAttribute.Bottom,
                NSLayoutRelation.Equal, _background2View, NSLayoutAttribute.Bottom, 1, 0));
            // Leading and trailing constants of 16 inset the second background on both sides; in a
            // 375-point-wide container it ends up 343 points wide (375 - 16 - 16). The trailing
            // constraint names the container first, so the positive 16 keeps the inner view inside
            // it.
            _backgroundView.AddConstraint(NSLayoutConstraint.Create(_background2View, NSLayoutAttribute.Leading,
                NSLayoutRelation.Equal, _backgroundView, NSLayoutAttribute.Leading, 1, 16));
            _backgroundView.AddConstraint(NSLayoutConstraint.Create(_backgroundView, NSLayoutAttribute.Trailing,
                NSLayoutRelation.Equal, _background2View, NSLayoutAttribute.Trailing, 1, 16));

            // Only the second background layer is shown in this layout; the third stays hidden.
            _background3View.Hidden = true;
        }

        #endregion


        #region Release outlets

        /// <summary>
        /// Releases the designer outlets
        /// </summary>
        void ReleaseDesignerOutlets()
        {
            // Each block disposes the native object only when the field is set, then writes null
            // through the outlet setter, so a second call finds every field null and does nothing.
            if (_background2View != null)
            {
                _background2View.Dispose();
                Background2View = null;
            }

            if (_background3View != null)
            {
                _background3View.Dispose();
                Background3View = null;
            }

            if (_backgroundView != null)
            {
                _backgroundView.Dispose();
                BackgroundView = null;
            }

            if (_bottomSeparatorView != null)
            {
                _bottomSeparatorView.Dispose();
                BottomSeparatorView = null;
            }

            if (_detailsLabel != null)
            {
                _detailsLabel.Dispose();
                DetailsLabel = null;
            }

            if (_leftSideView != null)
            {
                _leftSideView.Dispose();
                LeftSideView = null;
            }

            if (_marketNameLabel != null)
            {
                _marketNameLabel.Dispose();
                MarketNameLabel = null;
            }

            // The constraint is disposed like the views, because it is also a native object held
            // by the cell.
            if (_marketNameToMarketStatusConstraint != null)
            {
                _marketNameToMarketStatusConstraint.Dispose();
                MarketNameToMarketStatusConstraint = null;
            }

            if (_marketStatusView != null)
            {
                _marketStatusView.Dispose();
                MarketStatusView = null;
            }

            if (_mainBackgroundView != null)
            {
                _mainBackgroundView.Dispose();
                MainBackgroundView = null;
            }

            if (_pnlLabel != null)
            {
                _pnlLabel.Dispose();
                PnlLabel = null;
            }

            if (_rightSideView != null)
            {
                _rightSideView.Dispose();
                RightSideView = null;
            }

            if (_separatorView != null)
            {
                _separatorView.Dispose();
                SeparatorView = null;
            }
        }


        /// <summary>
        /// Second background separator
        /// </summary>
        [Outlet]
        private UIView Background2Separator
        {
            // Write-only setter; UIKit assigns it while loading the nib, and code in this class
            // reads the backing field instead.
            set
            {
                _background2Separator = value;
            }
        }


        /// <summary>
        /// Second background view
        /// </summary>
        [Outlet]
        private UIView Background2View
        {
            set
            {
                _background2View = value;
            }
        }


        /// <summary>
        /// Third background separator
        /// </summary>
        [Outlet]
        private UIView Background3Separator
        {
            set
            {
                _background3Separator = value;
            }
        }


        /// <summary>
        /// Third background view
        /// </summary>
        [Outlet]
        private UIView Background3View
        {
            set
            {
                _background3View = value;
            }
        }


        /// <summary>
        /// Background view
        /// </summary>
        [Outlet]
        private UIView BackgroundView
        {
            set
            {
                _backgroundView = value;
            }
        }


        /// <summary>
        /// Bottom separator view
        /// </summary>
        [Outlet]
        private UIView BottomSeparatorView
        {
            set
            {
                _bottomSeparatorView = value;
            }
        }


        /// <summary>
        /// Details label
        /// </summary>
        [Outlet]
        private CiLabel DetailsLabel
        {
            set
            {
                _detailsLabel = value;
            }
        }


        /// <summary>
        /// Left side view
        /// </summary>
        [Outlet]
        private UIView LeftSideView
        {
            set
            {
                _leftSideView = value;
            }
        }


        /// <summary>
        /// Main background view
        /// </summary>
        [Outlet]
        private UIView MainBackgroundView
        {
            set
            {
                _mainBackgroundView = value;
            }
        }


        /// <summary>
        /// Market name label
        /// </summary>
        [Outlet]
        private CiLabel MarketNameLabel
        {
            set
            {
                _marketNameLabel = value;
            }
        }


        /// <summary>
        /// Market name to market status constraint
        /// </summary>
        [Outlet]
        private NSLayoutConstraint MarketNameToMarketStatusConstraint
        {
            set
            {
                _marketNameToMarketStatusConstraint = value;
            }
        }


        /// <summary>
        /// MarketStatusView
        /// </summary>
        [Outlet]
        private MarketStatusView MarketStatusView
        {
            set
            {
                _marketStatusView = value;
            }
        }


        /// <summary>
        /// PnL label
        /// </summary>
        [Outlet("PnLLabel")]
        private CiLabel PnlLabel
        {
            // Outlet("PnLLabel") binds this property to the nib connection spelled PnLLabel, which
            // differs in capitalisation from the property name.
            set
            {
                _pnlLabel = value;
            }
        }


        /// <summary>
        /// Right side view
        /// </summary>
        [Outlet]
        private UIView RightSideView
        {
            set
            {
                _rightSideView = value;
            }
        }


        /// <summary>
        /// Separator view
        /// </summary>
        [Outlet]
        private UIView SeparatorView
        {
            set
            {
                _separatorView = value;
            }
        }

        #endregion
    }
}

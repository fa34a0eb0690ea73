/*
 * Backs the full netted position cell, which adds take-profit and stop-loss rows to the market
 * name, details and profit-and-loss labels. The static Nib is loaded once; while it is unarchived
 * the write-only [Outlet] setters fill the private fields, after which AwakeFromNib styles every
 * label. The overridden properties and TakeProfitAndStopLossViewsToHide give
 * PositionTableViewCellBase the views it works with, Bind connects the labels to a PositionPO, and
 * CreateTakeProfitAndStopLossConstraints supplies two alternative vertical constraints between
 * market name and details. LayoutSubviews rebuilds border views before the base layout runs.
 */
using System;
using System.Collections.Generic;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using FenvaRex.Mobile.Core.PresentationObjects.Positions;
using FenvaRex.Mobile.Core.ViewModels.Transaction.Positions;
using FenvaRex.Mobile.iOS.Controls;
using FenvaRex.Mobile.iOS.Utilities.Styling;
using FenvaRex.Mobile.iOS.ValueConverters;
using Foundation;
using UIKit;
using FenvaRex.Mobile.iOS.UILibrary;
using CoreGraphics;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Transactions.Positions.Position
{
    /// <summary>
    /// Netted position cell view
    /// </summary>
    [Register("PositionNettedTableViewCell")]
    public class PositionNettedTableViewCell : PositionTableViewCellBase
    {
        #region Constants

        public static readonly NSString Key = new NSString("PositionNettedTableViewCell");
        public static readonly UINib Nib;

        #endregion


        #region Declare Outlet(s) and View(s)

        /// <summary>
        /// Backing fields written by the [Outlet] setters below; the two constraint fields are also
        /// written by CreateTakeProfitAndStopLossConstraints.
        /// </summary>
        private UIView _backgroundView;
        private CiLabel _detailsLabel;
        private CiLabel _pnlLabel;
        private UIView _separatorView;
        private UIView _stopLossCircle;
        private CiLabel _stopLossLabel;
        private CiLabel _stopLossValue;
        private UIView _takeProfitCircle;
        private CiLabel _takeProfitLabel;
        private NSLayoutConstraint _takeProfitStopLossNotVisibleConstraint;
        private NSLayoutConstraint _takeProfitStopLossVisibleConstraint;
        private CiLabel _takeProfitValue;

        #endregion


        #region Initialize

        /// <summary>
        /// Runs once per type before first use, so the nib is looked up in the main bundle a single
        /// time.
        /// </summary>
        static PositionNettedTableViewCell()
        {
            Nib = UINib.FromName("PositionNettedTableViewCell", NSBundle.MainBundle);
        }

        #endregion


        #region Overridden properties

        public override UIView ViewBackground => _backgroundView;

        protected override UIView ViewSeparator => _separatorView;

        /// <summary>
        /// The market name label is the base class's MarketIdLabel rather than an outlet of this
        /// cell.
        /// </summary>
        protected override CiLabel LabelMarketName => MarketIdLabel;

        protected override CiLabel LabelDetails => _detailsLabel;

        protected override CiLabel LabelPnl => _pnlLabel;

        /// <summary>
        /// A new list is built on each read, so callers get a fresh snapshot and adding to it has
        /// no effect. The two circle views are in it, so they are hidden along with the labels.
        /// </summary>
        protected override List<UIView> TakeProfitAndStopLossViewsToHide => new List<UIView>() {
            _stopLossCircle, _stopLossLabel, _stopLossValue, _takeProfitCircle, _takeProfitLabel, _takeProfitValue };

        #endregion


        #region Overridden methods

        /// <summary>
        /// StyleLabels runs after the base call, once the nib has connected the outlets it styles.
        /// </summary>
        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
            StyleLabels();
        }


        /// <summary>
        /// Creates bindings to presentation object
        /// </summary>
        /// <param name="set">The binding description set</param>
        protected override void Bind(MvxFluentBindingDescriptionSet<PositionTableViewCellBase, PositionPO> set)
        {
            // Plain text bindings: the market short name, the details text, and the take-profit
            // and stop-loss values taken straight from their PositionPO properties without
            // conversion.
            set.Bind(MarketIdLabel).To(pos => pos.MarketShortName);
            set.Bind(_detailsLabel).To(pos => pos.DetailsLabel);
            // The PnL label receives the whole PositionPO, so the converter sees the full position
            // instead of a single property; its parameter is null.
            set.Bind(_pnlLabel).To(pos => pos).WithConversion(new PositionPnLValueConverter(), null);
            set.Bind(_takeProfitValue).To(pos => pos.TakeProfitValue);
            set.Bind(_stopLossValue).To(pos => pos.StopLossValue);

            // Bindings added to the set only become active on Apply, so it must follow every Bind
            // call.
            set.Apply();
        }


        /// <summary>
        /// Builds the two constraints without activating them. Because it writes through the outlet
        /// setters, the fields hold these code-built constraints in place of any connected in the
        /// nib.
        /// </summary>
        protected override void CreateTakeProfitAndStopLossConstraints()
        {
            // Visible case: in the form first.attr = second.attr + constant, MarketIdLabel's
            // baseline sits TakeProfitAndStopLossVerticalSpacing points below the details label's
            // baseline, for example 12 points lower for a spacing of 12.
            TakeProfitStopLossVisibleConstraint = NSLayoutConstraint.Create(MarketIdLabel, NSLayoutAttribute.Baseline,
                NSLayoutRelation.Equal, _detailsLabel, NSLayoutAttribute.Baseline, 1, TakeProfitAndStopLossVerticalSpacing);
            // Hidden case: the bottoms of MarketIdLabel and the details label are made equal, with
            // no gap.
            TakeProfitStopLossNotVisibleConstraint = NSLayoutConstraint.Create(MarketIdLabel, NSLayoutAttribute.Bottom,
                NSLayoutRelation.Equal, _detailsLabel, NSLayoutAttribute.Bottom, 1, 0);
        }


        /// <summary>
        /// Runs on every layout pass, so CreateBorderViews and SetBorders run each time, before the
        /// base class lays out the cell.
        /// </summary>
        public override void LayoutSubviews()
        {
            // Four rows of four values are passed to CreateBorderViews as a two-dimensional nfloat
            // array.
            CreateBorderViews(new nfloat[,] {
                { 0, 16, 0, 16 },
                { 0, 64, 0, 64 },

                { 40, 0, 23, 0 },
                { 40, 0, 76, 0 },
            });
            SetBorders();

            base.LayoutSubviews();
        }

        #endregion


        #region Private methods

        /// <summary>
        /// Each label gets a font and a text colour from its own pair of style constants; the two
        /// circle views are not styled here.
        /// </summary>
        private void StyleLabels()
        {
            MarketIdLabel.ApplyFontForStyle(UILibraryStyleConstant.POSITION_TABLEVIEWCELL_MARKETNAME_FONTSTYLE);
            MarketIdLabel.ApplyTextColorForStyle(UILibraryStyleConstant.POSITION_TABLEVIEWCELL_MARKETNAME_TEXTCOLOURSTYLE);
            _detailsLabel.ApplyFontForStyle(UILibraryStyleConstant.POSITION_TABLEVIEWCELL_DETAILS_FONTSTYLE);
            _detailsLabel.ApplyTextColorForStyle(UILibraryStyleConstant.POSITION_TABLEVIEWCELL_DETAILS_TEXTCOLOURSTYLE);
            _pnlLabel.ApplyFontForStyle(UILibraryStyleConstant.POSITION_TABLEVIEWCELL_PNL_FONTSTYLE);
            _pnlLabel.ApplyTextColorForStyle(UILibraryStyleConstant.POSITION_TABLEVIEWCELL_PNL_TEXTCOLOURSTYLE);
            _takeProfitLabel.ApplyFontForStyle(UILibraryStyleConstant.POSITION_TABLEVIEWCELL_TAKEPROFIT_LABEL_FONTSTYLE);
            _takeProfitLabel.ApplyTextColorForStyle(UILibraryStyleConstant.POSITION_TABLEVIEWCELL_TAKEPROFIT_LABEL_TEXTCOLOURSTYLE);
            _takeProfitValue.ApplyFontForStyle(UILibraryStyleConstant.POSITION_TABLEVIEWCELL_TAKEPROFIT_VALUE_FONTSTYLE);
            _takeProfitValue.ApplyTextColorForStyle(UILibraryStyleConstant.POSITION_TABLEVIEWCELL_TAKEPROFIT_VALUE_TEXTCOLOURSTYLE);
            _stopLossLabel.ApplyFontForStyle(UILibraryStyleConstant.POSITION_TABLEVIEWCELL_STOPLOSS_LABEL_FONTSTYLE);
            _stopLossLabel.ApplyTextColorForStyle(UILibraryStyleConstant.POSITION_TABLEVIEWCELL_STOPLOSS_LABEL_TEXTCOLOURSTYLE);
            _stopLossValue.ApplyFontForStyle(UILibraryStyleConstant.POSITION_TABLEVIEWCELL_STOPLOSS_VALUE_FONTSTYLE);
            _stopLossValue.ApplyTextColorForStyle(UILibraryStyleConstant.POSITION_TABLEVIEWCELL_STOPLOSS_VALUE_TEXTCOLOURSTYLE);
        }

        #endregion


        #region Release outlets

        /// <summary>
        /// Releases the designer outlets
        /// </summary>
        void ReleaseDesignerOutlets()
        {
            // Disposes each non-null outlet and clears it through its setter, so a second call
            // finds nothing to dispose.
            if (_backgroundView != null)
            {
                _backgroundView.Dispose();
                BackgroundView = null;
            }

            if (_detailsLabel != null)
            {
                _detailsLabel.Dispose();
                DetailsLabel = null;
            }

            if (_pnlLabel != null)
            {
                _pnlLabel.Dispose();
                PnlLabel = null;
            }

            if (_separatorView != null)
            {
                _separatorView.Dispose();
                SeparatorView = null;
            }

            if (_stopLossLabel != null)
            {
                _stopLossLabel.Dispose();
                StopLossLabel = null;
            }

            if (_stopLossValue != null)
            {
                _stopLossValue.Dispose();
                StopLossValue = null;
            }

            if (_takeProfitLabel != null)
            {
                _takeProfitLabel.Dispose();
                TakeProfitLabel = null;
            }

            if (_takeProfitStopLossNotVisibleConstraint != null)
            {
                _takeProfitStopLossNotVisibleConstraint.Dispose();
                TakeProfitStopLossNotVisibleConstraint = null;
            }

            if (_takeProfitStopLossVisibleConstraint != null)
            {
                _takeProfitStopLossVisibleConstraint.Dispose();
                TakeProfitStopLossVisibleConstraint = null;
            }

            if (_takeProfitValue != null)
            {
                _takeProfitValue.Dispose();
                TakeProfitValue = null;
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
        /// PnL label
        /// </summary>
        [Outlet("PnLLabel")]
        private CiLabel PnlLabel
        {
            // Outlet("PnLLabel") maps the nib connection named PnLLabel onto this property despite
            // the different capitalisation.
            set
            {
                _pnlLabel = value;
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


        /// <summary>
        /// Stop loss 'circle'
        /// </summary>
        [Outlet]
        private UIView StopLossCircle
        {
            // The circle views are only read in this class through
            // TakeProfitAndStopLossViewsToHide.
            set
            {
                _stopLossCircle = value;
            }
        }


        /// <summary>
        /// Stop loss label
        /// </summary>
        [Outlet]
        private CiLabel StopLossLabel
        {
            set
            {
                _stopLossLabel = value;
            }
        }


        /// <summary>
        /// Stop loss value
        /// </summary>
        [Outlet]
        private CiLabel StopLossValue
        {
            set
            {
                _stopLossValue = value;
            }
        }


        /// <summary>
        /// Take profit 'circle'
        /// </summary>
        [Outlet]
        private UIView TakeProfitCircle
        {
            set
            {
                _takeProfitCircle = value;
            }
        }


        /// <summary>
        /// Take profit label
        /// </summary>
        [Outlet]
        private CiLabel TakeProfitLabel
        {
            set
            {
                _takeProfitLabel = value;
            }
        }


        /// <summary>
        /// Take profit and stop loss not visible constraint
        /// </summary>
        [Outlet]
        private NSLayoutConstraint TakeProfitStopLossNotVisibleConstraint
        {
            // Besides the nib, CreateTakeProfitAndStopLossConstraints also writes this setter,
            // replacing whatever the nib connected.
            set
            {
                _takeProfitStopLossNotVisibleConstraint = value;
            }
        }


        /// <summary>
        /// Take profit and stop loss visible constraint
        /// </summary>
        [Outlet]
        private NSLayoutConstraint TakeProfitStopLossVisibleConstraint
        {
            set
            {
                _takeProfitStopLossVisibleConstraint = value;
            }
        }


        /// <summary>
        /// Take profit value
        /// </summary>
        [Outlet]
        private CiLabel TakeProfitValue
        {
            set
            {
                _takeProfitValue = value;
            }
        }

        #endregion
    }
}

/*
 * Backs a nib-loaded simple netted position cell that shows the market name, a details line and
 * profit and loss. The static Nib is loaded once, the nib fills four private outlets through
 * write-only setters, and the overridden properties give PositionTableViewCellBase the background,
 * separator and labels. Bind connects those labels to a PositionPO, and ReleaseDesignerOutlets
 * disposes and clears the outlets.
 */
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
    [Register("PositionNettedSimpleTableViewCell")]
    public class PositionNettedSimpleTableViewCell : PositionTableViewCellBase
    {
        #region Constants

        public static readonly NSString Key = new NSString("PositionNettedSimpleTableViewCell");
        public static readonly UINib Nib;

        #endregion


        #region Declare Outlet(s) and View(s)

        private UIView _backgroundView;
        private CiLabel _detailsLabel;
        private CiLabel _pnlLabel;
        private UIView _separatorView;

        #endregion


        #region Initialize

        /// <summary>
        /// Runs once per type before first use, so every instance shares one loaded nib.
        /// </summary>
        static PositionNettedSimpleTableViewCell()
        {
            Nib = UINib.FromName("PositionNettedSimpleTableViewCell", NSBundle.MainBundle);
        }

        #endregion


        #region Overridden properties

        public override UIView ViewBackground => _backgroundView;

        protected override UIView ViewSeparator => _separatorView;

        /// <summary>
        /// The market name comes from the base class's MarketIdLabel, not from an outlet of this
        /// class.
        /// </summary>
        protected override CiLabel LabelMarketName => MarketIdLabel;

        protected override CiLabel LabelDetails => _detailsLabel;

        protected override CiLabel LabelPnl => _pnlLabel;

        #endregion


        #region Overridden methods

        /// <summary>
        /// Creates bindings to presentation object
        /// </summary>
        /// <param name="set">The binding description set</param>
        protected override void Bind(MvxFluentBindingDescriptionSet<PositionTableViewCellBase, PositionPO> set)
        {
            // MarketIdLabel shows MarketShortName and the details label shows the ready-made
            // DetailsLabel text of the PositionPO.
            set.Bind(MarketIdLabel).To(pos => pos.MarketShortName);
            set.Bind(_detailsLabel).To(pos => pos.DetailsLabel);
            // The PnL label is bound to the whole PositionPO, so the converter receives the entire
            // object rather than one property; null is passed as the converter parameter.
            set.Bind(_pnlLabel).To(pos => pos).WithConversion(new PositionPnLValueConverter(), null);

            // Bindings added to the set only take effect when Apply is called, so it must stay
            // after every Bind call.
            set.Apply();
        }

        #endregion


        #region Release outlets

        /// <summary>
        /// Releases the designer outlets
        /// </summary>
        void ReleaseDesignerOutlets()
        {
            // Each outlet is disposed only if set and then cleared through its setter, so a repeat
            // call does nothing.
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

        #endregion
    }
}

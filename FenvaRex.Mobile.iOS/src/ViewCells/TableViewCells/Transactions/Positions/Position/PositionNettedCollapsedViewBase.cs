/*
 * Nib-backed view for a collapsed netted position row. It holds layered background and separator
 * views, plus market name, details, current price, profit and loss and trade count labels. The
 * runtime assigns each nib object through its outlet setter. AwakeFromNib then tints three
 * background views, runs the base awake step and calls Initialize, which styles the labels and
 * registers a deferred binding on DataContext. Only a subset of the outlets is exposed through the
 * *Base properties, and ReleaseDesignerOutlets clears all of them.
 */
using System;
using FenvaRex.Mobile.iOS.UILibrary;
using UIKit;
using Foundation;
using MvvmCross.Binding.BindingContext;
using FenvaRex.Mobile.Core.Controls;
using FenvaRex.Mobile.Core.Controls.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using MvvmCross.Platforms.Ios.Binding.Views;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Shortcuts;
using FenvaRex.Mobile.iOS.Controls;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Transactions.Positions.Position
{
    [Register("PositionNettedCollapsedViewBase")]
    public class PositionNettedCollapsedViewBase : MvxView
    {
        /// <summary>
        /// Outlet fields are filled only by the setters in the Interface Builder region and are
        /// never assigned elsewhere in code.
        /// </summary>
        [NonSerialized]
        private UIView _background1;
        
        [NonSerialized]
        private UIView _background2Separator;

        [NonSerialized]
        private UIView _background2View;

        [NonSerialized]
        private UIView _background3Separator;

        [NonSerialized]
        private UIView _background3View;

        [NonSerialized]
        private UIView _bottomSeparatorView;

        [NonSerialized]
        private CiLabel _labelCurrentPrice;

        [NonSerialized]
        private CiLabel _labelDetails;

        [NonSerialized]
        private UIView _viewLeftSide;

        [NonSerialized]
        private UIView _viewMainBackground;

        [NonSerialized]
        private CiLabel _labelMarketName;

        [NonSerialized]
        private NSLayoutConstraint _constraintMarketNameToMarketStatus;

        [NonSerialized]
        private MarketStatusView _viewMarketStatus;

        [NonSerialized]
        private CiLabel _labelPnl;

        [NonSerialized]
        private UIView _viewRightSide;

        [NonSerialized]
        private UIView _viewSeparator;

        /// <summary>
        /// Trade count label, which is styled in SetLabelsStyles but not exposed through a
        /// property.
        /// </summary>
        [NonSerialized]
        private CiLabel _labelTradesCountValue;

        #region Constructors

        /// <summary>
        /// Initialize runs from AwakeFromNib, once the outlets the styling step uses are connected.
        /// </summary>
        public PositionNettedCollapsedViewBase(nint handle) : base(handle)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Exposes the two sides, the first background, three labels, the status view and its
        /// constraint. Current price, trade count, the separators and the other backgrounds stay
        /// private.
        /// </summary>
        public UIView LeftSideViewBase => _viewLeftSide;
        public UIView RightSideViewBase => _viewRightSide;
        public UIView Background1ViewBase => _background1;
        public CiLabel MarketNameLabelBase => _labelMarketName;
        public CiLabel DetailsLabelBase => _labelDetails;
        public CiLabel PnlLabelBase => _labelPnl;
        public MarketStatusView MarketStatusViewBase => _viewMarketStatus;
        public NSLayoutConstraint MarketNameToMarketStatusConstraintBase => _constraintMarketNameToMarketStatus;

        #endregion

        #region Methods

        #region Private
        /// <summary>
        /// Called from AwakeFromNib after base.AwakeFromNib, so the label outlets are already
        /// connected when styling starts.
        /// </summary>
        private void Initialize()
        {
            SetLabelsStyles();
            Bind();
        }

        /// <summary>
        /// Five labels each get a fixed style. If any of these outlets is left unconnected in the
        /// nib, this method throws a NullReferenceException.
        /// </summary>
        private void SetLabelsStyles()
        {
            _labelCurrentPrice.Style = CiLabelStyle.CellUpperRight;
            _labelDetails.Style = CiLabelStyle.CellLowerLeft;
            _labelMarketName.Style = CiLabelStyle.CellUpperLeftColor;
            _labelPnl.Style = CiLabelStyle.CellLowerRightColor;
            _labelTradesCountValue.Style = CiLabelStyle.CellLowerRight;
        }

        /// <summary>
        /// The lambda receives the binding set for DataContext, and any bindings declared there
        /// apply to this view.
        /// </summary>
        private void Bind()
        {
            // Since Automatic Binding is disabled by default in package config file we are intializing binding manullay
            this.DelayBindWith(
                DataContext,
                set =>
                    {
                    });
        }
        #endregion

        #region Inherited
        /// <summary>
        /// The three background tints are set before the base call. This relies on UIKit connecting
        /// outlets before awakeFromNib is sent.
        /// </summary>
        public override void AwakeFromNib()
        {
            _background2View.BackgroundColor = ColorConstants.ContainerDim;
            _background3View.BackgroundColor = ColorConstants.ContainerDim;
            _viewMainBackground.BackgroundColor = ColorConstants.ContainerDim;

            base.AwakeFromNib();
            // Initialize comes last, so styling and binding run after the backgrounds are tinted
            // and the base awake step has finished.
            Initialize();
        }
        #endregion

        #endregion

        #region Interface Builder Binding

        #region Outlets

        /// <summary>
        /// Each private setter receives the nib object with the same outlet name during loading.
        /// These properties only write and have no getters.
        /// </summary>
        [Outlet]
        UIView Background1View
        {
            set { _background1 = value; }
        }

        [Outlet]
        UIView Background2Separator
        {
            set { _background2Separator = value; }
        }

        [Outlet]
        UIView Background2View
        {
            set { _background2View = value; }
        }

        [Outlet]
        UIView Background3Separator
        {
            set { _background3Separator = value; }
        }

        [Outlet]
        UIView Background3View
        {
            set { _background3View = value; }
        }

        [Outlet]
        UIView BottomSeparatorView
        {
            set { _bottomSeparatorView = value; }
        }

        [Outlet]
        CiLabel CurrentPriceValue
        {
            set { _labelCurrentPrice = value; }
        }

        [Outlet]
        CiLabel DetailsLabel
        {
            set { _labelDetails = value; }
        }

        [Outlet]
        UIView LeftSideView
        {
            set { _viewLeftSide = value; }
        }

        [Outlet]
        UIView MainBackgroundView
        {
            set { _viewMainBackground = value; }
        }

        [Outlet]
        CiLabel MarketNameLabel
        {
            set { _labelMarketName = value; }
        }

        [Outlet]
        NSLayoutConstraint MarketNameToMarketStatusConstraint
        {
            set { _constraintMarketNameToMarketStatus = value; }
        }

        [Outlet]
        MarketStatusView MarketStatusView
        {
            set { _viewMarketStatus = value; }
        }

        /// <summary>
        /// The name is given explicitly because the nib's outlet is spelled PnLLabel.
        /// </summary>
        [Outlet("PnLLabel")]
        CiLabel PnlLabel
        {
            set { _labelPnl = value; }
        }

        [Outlet]
        UIView RightSideView
        {
            set { _viewRightSide = value; }
        }

        [Outlet]
        UIView SeparatorView
        {
            set { _viewSeparator = value; }
        }

        [Outlet]
        CiLabel TradesCountValue
        {
            set { _labelTradesCountValue = value; }
        }

        #endregion

        /// <summary>
        /// Clears all seventeen outlet fields. Any exception is logged via Logger.DebugException
        /// rather than rethrown.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void ReleaseDesignerOutlets()
        {
            try
            {
                _background1 = null;
                _background2Separator = null;
                _background2View = null;
                _background3Separator = null;
                _background3View = null;
                _bottomSeparatorView = null;
                _labelCurrentPrice = null;
                _labelDetails = null;
                _viewLeftSide = null;
                _viewMainBackground = null;
                _labelMarketName = null;
                _constraintMarketNameToMarketStatus = null;
                _viewMarketStatus = null;
                _labelPnl = null;
                _viewRightSide = null;
                _viewSeparator = null;
                _labelTradesCountValue = null;

            }
            catch (Exception ex)
            {
                Logger.DebugException("ReleaseDesignerOutlets", ex);
            }
        }
        #endregion
    }
}

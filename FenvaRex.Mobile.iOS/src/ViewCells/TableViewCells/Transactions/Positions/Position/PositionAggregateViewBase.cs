/*
 * Nib-backed view for an aggregated position row that receives its subviews through Interface
 * Builder outlets and exposes most of them as read-only *Base properties. The runtime fills the
 * private fields through the outlet setters while loading the nib. AwakeFromNib then runs
 * Initialize, which styles the labels and registers a deferred binding on the current DataContext.
 * ReleaseDesignerOutlets drops every outlet reference and logs, rather than throws, on failure.
 */
using System;
using FenvaRex.Mobile.iOS.UILibrary;
using UIKit;
using Foundation;
using MvvmCross.Binding.BindingContext;
using FenvaRex.Mobile.Core.Controls;
using MvvmCross.Platforms.Ios.Binding.Views;
using FenvaRex.Mobile.Core.Controls.Interfaces;
using FenvaRex.Mobile.Core.Factories.Interfaces;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Shortcuts;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.iOS.Controls;
using FenvaRex.Mobile.iOS.Views.Portfolio;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Transactions.Positions.Position
{
    [Register("PositionAggregateViewBase")]
    public class PositionAggregateViewBase : MvxView
    {
        /// <summary>
        /// Outlet fields are NonSerialized and are written only through the private outlet setters
        /// further down.
        /// </summary>
        [NonSerialized]
        private UIView _viewRoot;
        [NonSerialized]
        private CiLabel _labelCurrentPrice;
        [NonSerialized]
        private CiLabel _labelDetails;
        [NonSerialized]
        private UIView _viewLeftSide;
        [NonSerialized]
        private CiLabel _labelMarketName;
        [NonSerialized]
        private UIView _viewRightSide;
        [NonSerialized]
        private CiLabel _labelPnl;
        [NonSerialized]
        private NSLayoutConstraint _constraintMarketNameToMarketStatus;
        [NonSerialized]
        private MarketStatusView _viewMarketStatus;
        [NonSerialized]
        private UIView _viewSeparator;

        #region Constructors

        /// <summary>
        /// Runs Initialize once the nib has loaded, so outlet fields are already set by then and
        /// the label styling below can use them.
        /// </summary>
        public PositionAggregateViewBase(nint handle) : base(handle)
        {
        }

        /// <summary>
        /// Initialize runs after the base call, once outlets are connected. It dereferences four
        /// label fields, so a nib with any of them unconnected throws here.
        /// </summary>
        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
            Initialize();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Read-only accessors let cells reach the nib's subviews. The current price label and the
        /// separator are not exposed.
        /// </summary>
        public UIView LeftSideViewBase => _viewLeftSide;
        public UIView RightSideViewBase => _viewRightSide;
        public UIView RootViewBase => _viewRoot;
        public CiLabel MarketNameLabelBase => _labelMarketName;
        public CiLabel DetailsLabelBase => _labelDetails;
        public CiLabel PnlLabelBase => _labelPnl;
        public MarketStatusView MarketStatusViewBase => _viewMarketStatus;
        public NSLayoutConstraint MarketNameToMarketStatusConstraintBase => _constraintMarketNameToMarketStatus;
        #endregion

        #region Methods

        #region Private
        /// <summary>
        /// The action is registered against DataContext and receives a binding set for it.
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

        /// <summary>
        /// Called only from AwakeFromNib, so it runs once per nib load with the outlets already
        /// set.
        /// </summary>
        private void Initialize()
        {
            SetLabelsStyles();
            Bind();
        }

        private void SetLabelsStyles()
        {
            // Each label gets a fixed CiLabelStyle matching its corner of the row: upper right for
            // current price, lower left for details, upper left for market name and lower right
            // for profit and loss.
            _labelCurrentPrice.Style = CiLabelStyle.CellUpperRight;
            _labelDetails.Style = CiLabelStyle.CellLowerLeft;
            _labelMarketName.Style = CiLabelStyle.CellUpperLeftColor;
            _labelPnl.Style = CiLabelStyle.CellLowerRightColor;
        }
        #endregion

        #endregion

        #region Interface Builder Binding

        #region Outlets

        /// <summary>
        /// The runtime calls each setter with the nib object of the matching outlet name, which
        /// defaults to the property name.
        /// </summary>
        [Outlet]
        private UIView RootView
        {
            set { _viewRoot = value; }
        }

        [Outlet]
        private CiLabel CurrentPriceValue
        {
            set { _labelCurrentPrice = value; }
        }

        [Outlet]
        private CiLabel DetailsLabel
        {
            set { _labelDetails = value; }
        }

        [Outlet]
        private UIView LeftSideView
        {
            set { _viewLeftSide = value; }
        }

        [Outlet]
        private CiLabel MarketNameLabel
        {
            set { _labelMarketName = value; }
        }

        [Outlet]
        private NSLayoutConstraint MarketNameToMarketStatusConstraint
        {
            set { _constraintMarketNameToMarketStatus = value; }
        }

        [Outlet]
        private MarketStatusView MarketStatusView
        {
            set { _viewMarketStatus = value; }
        }

        /// <summary>
        /// The nib's outlet is spelled PnLLabel, which differs in case from the property, so the
        /// name is given explicitly.
        /// </summary>
        [Outlet("PnLLabel")]
        private CiLabel PnlLabel
        {
            set { _labelPnl = value; }
        }

        [Outlet]
        private UIView RightSideView
        {
            set { _viewRightSide = value; }
        }

        [Outlet]
        private UIView SeparatorView
        {
            set { _viewSeparator = value; }
        }

        #endregion

        /// <summary>
        /// Nulls every outlet field. The catch logs any exception through Logger.DebugException
        /// instead of letting it escape.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void ReleaseDesignerOutlets()
        {
            try
            {
                _viewRoot = null;
                _labelCurrentPrice = null;
                _labelDetails = null;
                _viewLeftSide = null;
                _labelMarketName = null;
                _viewRightSide = null;
                _labelPnl = null;
                _constraintMarketNameToMarketStatus = null;
                _viewMarketStatus = null;
                _viewSeparator = null;

            }
            catch (Exception ex)
            {
                Logger.DebugException("ReleaseDesignerOutlets", ex);
            }
        }
        #endregion
    }
}

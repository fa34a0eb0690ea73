/*
 * Shows one open order in a table row as a subclass of OrderTableViewCellBase. It hands its own
 * nib outlets to the base class through overridden properties. The base class supplies the binding
 * set, and CustomBind adds this cell's bindings to it: points away, market name, details, market
 * status, take-profit and stop-loss values with their circle colours, Tag, and two flags.
 * AwakeFromNib sets fixed colours, rounds the two trigger circles and builds the two-part
 * remaining-quantity caption. Hiding the take-profit/stop-loss block is deferred: the bound setter
 * stores the flag and requests layout, and LayoutSubviews applies it.
 */
using FenvaRex.Mobile.Core.PresentationObjects;
using FenvaRex.Mobile.Core.PresentationObjects.MarketInfo;
using FenvaRex.Mobile.Core.Resources;
using FenvaRex.Mobile.iOS.Controls;
using FenvaRex.Mobile.iOS.ExtensionMethods;
using FenvaRex.Mobile.iOS.TableViewAdapters;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.Utils;
using FenvaRex.Mobile.Libs.Miscellaneous.Extensions;
using Foundation;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Binding.Views;
using System;
using UIKit;
using SOLRIRO.Common;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Transactions.Orders.Order
{
    /// <summary>
    /// A UITableViewCell which, when bound, displays a properly formated <see cref="Order" />
    /// </summary>
    [Register("AdvancedOrderTableViewCell")]
    public class AdvancedOrderTableViewCell : OrderTableViewCellBase
    {
        //Constants
        const int CircleBorderWidth = 1;

        /// <summary>
        /// Identifier string equal to the name used in the Register attribute.
        /// </summary>
        public static readonly NSString Key = new NSString("AdvancedOrderTableViewCell");
        public static readonly UINib Nib;

        //Fields
        bool _isDMA;
        /// <summary>
        /// Holds the last bound value of HideTakeProfitAndStopLossViews. It defaults to false, so
        /// the take-profit/stop-loss block is visible until a binding sets it to true.
        /// </summary>
        bool _hideTakeProfitAndStopLossViews;

        #region Outlets
        //If you make modifications to any of the .xib generated outlets, make sure to refelect it in the designer file

        [Outlet] CiLabel DistanceLabel { get; set; }
        [Outlet] NSLayoutConstraint MarketNameToMarketStatusConstraint { get; set; }
        [Outlet] CiLabel MarketNameValue { get; set; }
        [Outlet] MarketStatusView MarketStatusView { get; set; }
        [Outlet] UIView OrderBackground { get; set; }
        [Outlet] CiLabel OrderDetailsLabel { get; set; }
        [Outlet] CiLabel PriceValue { get; set; }
        [Outlet] CiLabel RemainingQuantityLabel { get; set; }
        [Outlet] UIView SeparatorView { get; set; }
        [Outlet] UIStackView StackView { get; set; }
        [Outlet] UIView StopLossCircle { get; set; }
        [Outlet] CiLabel StopLossLabel { get; set; }
        [Outlet] UIView StopLossTakeProfitContainerView { get; set; }
        [Outlet] CiLabel StopLossValue { get; set; }
        [Outlet] UIView TakeProfitCircle { get; set; }
        [Outlet] CiLabel TakeProfitLabel { get; set; }
        [Outlet] CiLabel TakeProfitValue { get; set; }

        #endregion

        #region Properties

        /// <summary>
        /// These overrides let base-class code reach this nib's outlets under the names the base
        /// class defines.
        /// </summary>
        public override FenvaRex.Mobile.iOS.Controls.MarketStatusView MarketStatus => MarketStatusView;
        public override FenvaRex.Mobile.iOS.UILibrary.CiLabel LabelMarketName => MarketNameValue;
        public override CiLabel LabelPointsAway => DistanceLabel;
        public override UIView ViewOrderBackground => OrderBackground;
        public override UIView ViewSeparator => SeparatorView;
        public bool IsDMA { set { _isDMA = value; } }
        /// <summary>
        /// Write-only bound target; setting it requests a layout pass, and LayoutSubviews
        /// applies it.
        /// </summary>
        public bool HideTakeProfitAndStopLossViews { set { _hideTakeProfitAndStopLossViews = value; SetNeedsLayout(); } }
        /// <summary>
        /// Recomputed from the current ContentView frame on every read. For example, a 320 x 80
        /// content view gives Min(320, 80) / 10 = 8.
        /// </summary>
        public float CornerRadiusSize => (float)Math.Min(ContentView.Frame.Width, ContentView.Frame.Height) / 10f;
        /// <summary>
        /// Gives the base class the constraint that links the market name to the market status
        /// view.
        /// </summary>
        public override NSLayoutConstraint MarketStatusVisibleConstraint => MarketNameToMarketStatusConstraint;
        protected override CiLabel DetailsLabel => OrderDetailsLabel;

        #endregion

        #region Methods
        //Everything inside this "region" is dependant on UIKit so if you are modifying them,
        // you need to make changes in the companion class if they exist (each Core class has a DMA
        // partner as well)

        public override void CustomBind(MvxFluentBindingDescriptionSet<OrderTableViewCellBase, IOrderPO> set)
        {
            // Adds to the base class's binding set. String paths such as "PointsAwayPO" are
            // resolved only at runtime, while lambda paths are checked against IOrderPO when
            // compiling.
            set.Bind(DistanceLabel)
                .For("Text_PointsAway")
                .To("PointsAwayPO");

            set.Bind(MarketNameValue)
                .For("Text_MarketTitle")
                .To("MarketName");

            set.Bind(OrderDetailsLabel)
                .For("Text_Details")
                .To("Details");

            set.Bind(MarketStatusView)
                .For("OrderOrderPO")
                .To(vm => vm.MarketStatus);

            // Routes vm.IsDMA into the write-only IsDMA property on this cell.
            set.Bind(this)
                .For("IsDMA")
                .To(vm => vm.IsDMA);

            // Puts the order reference into the cell's Tag.
            set.Bind(this)
                .For(v => v.Tag)
                .To("OrderReference");

            set.Bind(TakeProfitValue)
                .For("Text_Comparison")
                .To("TakeProfitTriggerPO");

            // The circle colour is bound straight to TakeProfitPrice, with no converter named
            // here.
            set.Bind(TakeProfitCircle)
                .For("BackgroundColor")
                .To("TakeProfitPrice");

            set.Bind(StopLossValue)
                .For("Text_Comparison")
                .To("StopLossTriggerPO");

            // The stop-loss circle colour is bound directly to StopLossPrice, the same way as the
            // take-profit circle.
            set.Bind(StopLossCircle)
                .For("BackgroundColor")
                .To("StopLossPrice");

            // Each new value passes through the setter, which stores it and calls SetNeedsLayout,
            // so the change shows on the next layout pass.
            set.Bind(this)
                .For("HideTakeProfitAndStopLossViews")
                .To(vm => vm.HideTakeProfitAndStopLossDetails);
        }


        /// <summary>
        /// The base call runs first, so anything the base class prepares in AwakeFromNib already
        /// exists. ViewOrderSides, ViewOrderTrailingSide and OrderRemainingQuantityValueUILabel are
        /// used here but are not declared in this class.
        /// </summary>
        public override void AwakeFromNib()
        {
            base.AwakeFromNib();


            SelectionStyle = UITableViewCellSelectionStyle.None;

            // Fixed background colours are set once per cell, not through bindings.
            OrderBackground.BackgroundColor = UIColor.FromRGB(35, 32, 55);
            ViewOrderSides.BackgroundColor = UIColor.FromRGB(40, 37, 59);

            // The OR adds the bottom-right corner to any corners already masked, instead of
            // replacing them.
            ViewOrderTrailingSide.Layer.MaskedCorners = ViewOrderTrailingSide.Layer.MaskedCorners | CoreAnimation.CACornerMask.MaxXMaxYCorner;



            // A radius of half the width makes a square view round. For example, a 12-point-wide
            // circle gets radius 6. The radius is taken from the frame at wake time and is not
            // recalculated if the view is resized later.
            TakeProfitCircle.Layer.CornerRadius = TakeProfitCircle.Frame.Width / new nfloat(2.0);
            // CircleBorderWidth is 1, which gives each circle a 1-point white outline.
            TakeProfitCircle.Layer.BorderWidth = CircleBorderWidth;
            TakeProfitCircle.Layer.BorderColor = UIColor.White.CGColor;

            StopLossCircle.Layer.CornerRadius = StopLossCircle.Frame.Width / new nfloat(2.0);
            StopLossCircle.Layer.BorderWidth = CircleBorderWidth;
            StopLossCircle.Layer.BorderColor = UIColor.White.CGColor;

            SetLabelsStyles();
        }

        /// <summary>
        /// Runs after base layout on every pass, so it picks up the flag stored by
        /// HideTakeProfitAndStopLossViews.
        /// </summary>
        public override void LayoutSubviews()
        {
            base.LayoutSubviews();
            ShowOrHideTakeProfitAndStopLossViews();
        }

        void SetLabelsStyles()
        {
            //Since this label is made up of multiple lines, it has to be vcreated from a Mark-Up attribute.
            //While it might not look terribly pretty it ensures that the behaviour can be properly defined.
            var finalText = string.Format(@"<span>{0}</span> <span style=""color:#BABABA; font-size:12px;"">{1}</span>", Localization.GetString("global_size"), Localization.GetString("global_remaining"));

            // Converts the HTML markup into an attributed string.
            var textSubstitutedForLabel = CrossPlatformUtils.AttributedStringWithHtmlString(finalText);
            // Replaces "PLACEHOLDER_VALUE" with the text OrderRemainingQuantityValueUILabel holds
            // at wake time. Later changes to that label's text are not copied here. If neither
            // localized string contains the placeholder, the text is left unchanged.
            RemainingQuantityLabel.AttributedText = textSubstitutedForLabel.StringByReplacingOccurrences("PLACEHOLDER_VALUE", OrderRemainingQuantityValueUILabel.Text);

            //Typical mark-up languages would not have this problem but with iOS, you need to manually do a replace for 
            //this value after creation to have it display properly.
        }

        /// <summary>
        /// The container's Hidden state simply mirrors the stored flag.
        /// </summary>
        void ShowOrHideTakeProfitAndStopLossViews()
        {
            if (_hideTakeProfitAndStopLossViews)
            {
                StopLossTakeProfitContainerView.Hidden = true;
            }
            else
            {
                StopLossTakeProfitContainerView.Hidden = false;
            }
        }

        /// <summary>
        /// Disposes and nulls each non-null outlet in turn. Outlets that are already null are
        /// skipped, so a repeat call does nothing.
        /// </summary>
        void ReleaseDesignerOutlets()
        {
            if (DistanceLabel != null)
            {
                DistanceLabel.Dispose();
                DistanceLabel = null;
            }

            if (MarketNameToMarketStatusConstraint != null)
            {
                MarketNameToMarketStatusConstraint.Dispose();
                MarketNameToMarketStatusConstraint = null;
            }

            if (MarketNameValue != null)
            {
                MarketNameValue.Dispose();
                MarketNameValue = null;
            }

            if (MarketStatusView != null)
            {
                MarketStatusView.Dispose();
                MarketStatusView = null;
            }

            if (OrderBackground != null)
            {
                OrderBackground.Dispose();
                OrderBackground = null;
            }

            if (OrderDetailsLabel != null)
            {
                OrderDetailsLabel.Dispose();
                OrderDetailsLabel = null;
            }

            if (PriceValue != null)
            {
                PriceValue.Dispose();
                PriceValue = null;
            }

            if (RemainingQuantityLabel != null)
            {
                RemainingQuantityLabel.Dispose();
                RemainingQuantityLabel = null;
            }

            if (SeparatorView != null)
            {
                SeparatorView.Dispose();
                SeparatorView = null;
            }

            if (StackView != null)
            {
                StackView.Dispose();
                StackView = null;
            }

            if (StopLossCircle != null)
            {
                StopLossCircle.Dispose();
                StopLossCircle = null;
            }

            if (StopLossLabel != null)
            {
                StopLossLabel.Dispose();
                StopLossLabel = null;
            }

            if (StopLossTakeProfitContainerView != null)
            {
                StopLossTakeProfitContainerView.Dispose();
                StopLossTakeProfitContainerView = null;
            }

            if (StopLossValue != null)
            {
                StopLossValue.Dispose();
                StopLossValue = null;
            }

            if (TakeProfitCircle != null)
            {
                TakeProfitCircle.Dispose();
                TakeProfitCircle = null;
            }

            if (TakeProfitLabel != null)
            {
                TakeProfitLabel.Dispose();
                TakeProfitLabel = null;
            }

            if (TakeProfitValue != null)
            {
                TakeProfitValue.Dispose();
                TakeProfitValue = null;
            }
        }

        #endregion
    }
}

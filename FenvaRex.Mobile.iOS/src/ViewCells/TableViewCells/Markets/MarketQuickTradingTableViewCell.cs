using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Presenters.Markets;
using FenvaRex.Mobile.iOS.Controls;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Common;
using FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Transactions.Interfaces;
using Foundation;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Markets
{
    [Register(nameof(MarketQuickTradingTableViewCell))]
    public class MarketQuickTradingTableViewCell : MarketTableViewCellBase, IQuickTransactionTableViewCell
    {
        public static readonly NSString Key = new NSString(nameof(MarketQuickTradingTableViewCell));
        public static readonly UINib Nib = UINib.FromName(nameof(MarketQuickTradingTableViewCell), NSBundle.MainBundle);

        private Layers.UnderlineLayer _quantityUnderline;
        private ProcessingView _processingView;

        [Outlet]
		private FenvaRex.Mobile.iOS.UILibrary.CiMarketPriceLabel BuyLabel { get; set; }

		[Outlet]
		private FenvaRex.Mobile.iOS.UILibrary.CiLabel DailyChangeValue { get; set; }

		[Outlet]
        private NSLayoutConstraint LeftSideTopToMarketStatusConstraint { get; set; }

		[Outlet]
        private NSLayoutConstraint LeftSideToTopConstraint { get; set; }

        [Outlet]
        [GeneratedCode("iOS Designer", "1.0")]
		private UIKit.UIView MarketBackground { get; set; }

        [Outlet]
		private FenvaRex.Mobile.iOS.Controls.MarketStatusView MarketStatusView { get; set; }

        [Outlet]
		private FenvaRex.Mobile.iOS.UILibrary.CiLabel Name { get; set; }

        [Outlet]
		private FenvaRex.Mobile.iOS.UILibrary.CiLabel QuantityLabel { get; set; }

        [Outlet]
		private UIKit.UIView RightSideContainer { get; set; }

        [Outlet]
		private FenvaRex.Mobile.iOS.UILibrary.CiMarketPriceLabel SellLabel { get; set; }

        [Outlet]
		private UIKit.UIView SeparatorView { get; set; }

        protected override UIView MarketBackgroundBase => MarketBackground;

        protected override CiLabel NameBase => Name;

        protected override CiLabel BuyBase => BuyLabel;

        protected override CiLabel SellBase => SellLabel;

        protected override CiLabel DailyChangeValueBase => DailyChangeValue;

        protected override UIView RightSideContainerBase => RightSideContainer;

        protected override UIView SeparatorViewBase => SeparatorView;

        protected override MarketStatusView MarketStatusViewBase => MarketStatusView;

        protected override NSLayoutConstraint LeftSideTopToMarketStatusConstraintBase => LeftSideTopToMarketStatusConstraint;

        public override void AwakeFromNib()
        {
            base.AwakeFromNib();

            SetStyles();
        }

        public override void LayoutSubviews()
        {
            base.LayoutSubviews();
        }

        protected override void SetStyles()
        {
            base.SetStyles();
        }

        private void ReleaseDesignerOutlets()
        {
            if (BuyLabel != null)
            {
                BuyLabel.Dispose();
                BuyLabel = null;
            }

            if (DailyChangeValue != null)
            {
                DailyChangeValue.Dispose();
                DailyChangeValue = null;
            }

            if (LeftSideTopToMarketStatusConstraint != null)
            {
                LeftSideTopToMarketStatusConstraint.Dispose();
                LeftSideTopToMarketStatusConstraint = null;
            }

            if (LeftSideToTopConstraint != null)
            {
                LeftSideToTopConstraint.Dispose();
                LeftSideToTopConstraint = null;
            }

            if (MarketBackground != null)
            {
                MarketBackground.Dispose();
                MarketBackground = null;
            }

            if (MarketStatusView != null)
            {
                MarketStatusView.Dispose();
                MarketStatusView = null;
            }

            if (Name != null)
            {
                Name.Dispose();
                Name = null;
            }

            if (QuantityLabel != null)
            {
                QuantityLabel.Dispose();
                QuantityLabel = null;
            }

            if (RightSideContainer != null)
            {
                RightSideContainer.Dispose();
                RightSideContainer = null;
            }

            if (SellLabel != null)
            {
                SellLabel.Dispose();
                SellLabel = null;
            }

            if (SeparatorView != null)
            {
                SeparatorView.Dispose();
                SeparatorView = null;
            }
        }
	}
}

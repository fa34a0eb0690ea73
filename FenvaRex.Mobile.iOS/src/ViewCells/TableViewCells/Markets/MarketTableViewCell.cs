using System.CodeDom.Compiler;
using FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Common;
using Foundation;
using UIKit;
using static FenvaRex.Mobile.iOS.Constants.Constants;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Markets
{
    [Register(nameof(MarketTableViewCell))]
    public class MarketTableViewCell : MarketTableViewCellBase
    {
		public static readonly NSString Key = new NSString(nameof(MarketTableViewCell));
		public static readonly UINib Nib = UINib.FromName(nameof(MarketTableViewCell), NSBundle.MainBundle);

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
		private UIKit.UIView RightSideContainer { get; set; }

        [Outlet]
		private FenvaRex.Mobile.iOS.UILibrary.CiMarketPriceLabel SellLabel { get; set; }

        [Outlet]
		private UIKit.UIView SeparatorView { get; set; }

        [Outlet]
		private FenvaRex.Mobile.iOS.UILibrary.CiLabel Spread { get; set; }


        [Outlet]
		private FenvaRex.Mobile.iOS.UILibrary.CiLabel SpreadLabel { get; set; }

        protected override UIView MarketBackgroundBase => MarketBackground;

        protected override FenvaRex.Mobile.iOS.UILibrary.CiLabel NameBase => Name;

        protected override FenvaRex.Mobile.iOS.UILibrary.CiLabel BuyBase => BuyLabel;

        protected override FenvaRex.Mobile.iOS.UILibrary.CiLabel SellBase => SellLabel;

        protected override FenvaRex.Mobile.iOS.UILibrary.CiLabel DailyChangeValueBase => DailyChangeValue;

        protected override UIView RightSideContainerBase => RightSideContainer;

        protected override UIView SeparatorViewBase => SeparatorView;

        protected override FenvaRex.Mobile.iOS.Controls.MarketStatusView MarketStatusViewBase => MarketStatusView;

        protected override NSLayoutConstraint LeftSideTopToMarketStatusConstraintBase => LeftSideTopToMarketStatusConstraint;

        protected override void SetStyles()
        {
            base.SetStyles();
            Name.SetStyle(DefaultStyles.LabelBoldPrimaryStyleKey);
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

            if (Spread != null)
            {
                Spread.Dispose();
                Spread = null;
            }

            if (SpreadLabel != null)
            {
                SpreadLabel.Dispose();
                SpreadLabel = null;
            }
        }
	}
}

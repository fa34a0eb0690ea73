using Foundation;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Transactions
{
    partial class FullyClosedTradeInfoViewCell
    {
        [Outlet]
        UIKit.NSLayoutConstraint BasicInfoToMarketNameMargin { get; set; }

        [Outlet]
        FenvaRex.Mobile.iOS.UILibrary.CiLabel DetailsLabel { get; set; }

        [Outlet]
        UIKit.UILabel MarketNameValue { get; set; }

        [Outlet]
        UIKit.UILabel OrderIdLabel { get; set; }

        [Outlet]
        UIKit.UILabel OrderIdValue { get; set; }

        [Outlet]
        UIKit.NSLayoutConstraint PnLNotVisibleConstraint { get; set; }

        [Outlet]
        UIKit.NSLayoutConstraint PnlToBasicInfoMargin { get; set; }

        [Outlet]
        UIKit.NSLayoutConstraint PnlToBottomMargin { get; set; }

        [Outlet]
        UIKit.NSLayoutConstraint PnLVisibleConstraint { get; set; }

        [Outlet]
        UIKit.UILabel RealisedPnlLabel { get; set; }

        [Outlet]
        UIKit.UILabel RealisedPnlValue { get; set; }

        [Outlet]
        UIKit.UILabel TitleLabel { get; set; }

        [Outlet]
        UIKit.NSLayoutConstraint TitleToMartketNameMargin { get; set; }

        [Outlet]
        UIKit.NSLayoutConstraint TopMargin { get; set; }

        void ReleaseDesignerOutlets ()
        {
            if (BasicInfoToMarketNameMargin != null) {
                BasicInfoToMarketNameMargin.Dispose ();
                BasicInfoToMarketNameMargin = null;
            }

            if (DetailsLabel != null) {
                DetailsLabel.Dispose ();
                DetailsLabel = null;
            }

            if (MarketNameValue != null) {
                MarketNameValue.Dispose ();
                MarketNameValue = null;
            }

            if (OrderIdLabel != null) {
                OrderIdLabel.Dispose ();
                OrderIdLabel = null;
            }

            if (OrderIdValue != null) {
                OrderIdValue.Dispose ();
                OrderIdValue = null;
            }

            if (PnLNotVisibleConstraint != null) {
                PnLNotVisibleConstraint.Dispose ();
                PnLNotVisibleConstraint = null;
            }

            if (PnlToBasicInfoMargin != null) {
                PnlToBasicInfoMargin.Dispose ();
                PnlToBasicInfoMargin = null;
            }

            if (PnlToBottomMargin != null) {
                PnlToBottomMargin.Dispose ();
                PnlToBottomMargin = null;
            }

            if (PnLVisibleConstraint != null) {
                PnLVisibleConstraint.Dispose ();
                PnLVisibleConstraint = null;
            }

            if (RealisedPnlLabel != null) {
                RealisedPnlLabel.Dispose ();
                RealisedPnlLabel = null;
            }

            if (RealisedPnlValue != null) {
                RealisedPnlValue.Dispose ();
                RealisedPnlValue = null;
            }

            if (TitleLabel != null) {
                TitleLabel.Dispose ();
                TitleLabel = null;
            }

            if (TitleToMartketNameMargin != null) {
                TitleToMartketNameMargin.Dispose ();
                TitleToMartketNameMargin = null;
            }

            if (TopMargin != null) {
                TopMargin.Dispose ();
                TopMargin = null;
            }
        }
    }
}

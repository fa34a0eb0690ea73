using Foundation;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Transactions
{
    partial class TradeOrderConfirmationInfoViewCell
    {
        [Outlet]
        UIKit.NSLayoutConstraint BottomMargin { get; set; }

        [Outlet]
        FenvaRex.Mobile.iOS.UILibrary.CiLabel DetailsLabel { get; set; }

        [Outlet]
        UIKit.NSLayoutConstraint InfoToMarketNameMargin { get; set; }

        [Outlet]
        UIKit.UILabel MarketNameValue { get; set; }

        [Outlet]
        UIKit.UILabel OrderIDLabel { get; set; }

        [Outlet]
        UIKit.UILabel OrderIDValue { get; set; }

        [Outlet]
        UIKit.UILabel TitleLabel { get; set; }

        [Outlet]
        UIKit.NSLayoutConstraint TitleToMarketNameMargin { get; set; }

        [Outlet]
        UIKit.NSLayoutConstraint TopMargin { get; set; }

        void ReleaseDesignerOutlets ()
        {
            if (BottomMargin != null) {
                BottomMargin.Dispose ();
                BottomMargin = null;
            }

            if (DetailsLabel != null) {
                DetailsLabel.Dispose ();
                DetailsLabel = null;
            }

            if (InfoToMarketNameMargin != null) {
                InfoToMarketNameMargin.Dispose ();
                InfoToMarketNameMargin = null;
            }

            if (MarketNameValue != null) {
                MarketNameValue.Dispose ();
                MarketNameValue = null;
            }

            if (OrderIDLabel != null) {
                OrderIDLabel.Dispose ();
                OrderIDLabel = null;
            }

            if (OrderIDValue != null) {
                OrderIDValue.Dispose ();
                OrderIDValue = null;
            }

            if (TitleLabel != null) {
                TitleLabel.Dispose ();
                TitleLabel = null;
            }

            if (TitleToMarketNameMargin != null) {
                TitleToMarketNameMargin.Dispose ();
                TitleToMarketNameMargin = null;
            }

            if (TopMargin != null) {
                TopMargin.Dispose ();
                TopMargin = null;
            }
        }
    }
}

using Foundation;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Transactions
{
    partial class DMAOrderExpirationTransactionOptionTableViewCell
    {
        [Outlet]
        UIKit.UIView SeparatorLine { get; set; }

        [Outlet]
        FenvaRex.Mobile.iOS.UILibrary.CiLabel TitleLabel { get; set; }

        [Outlet]
        FenvaRex.Mobile.iOS.UILibrary.CiLabel ValidToLabel { get; set; }

        void ReleaseDesignerOutlets ()
        {
            if (SeparatorLine != null) {
                SeparatorLine.Dispose ();
                SeparatorLine = null;
            }

            if (TitleLabel != null) {
                TitleLabel.Dispose ();
                TitleLabel = null;
            }

            if (ValidToLabel != null) {
                ValidToLabel.Dispose ();
                ValidToLabel = null;
            }
        }
    }
}

using Foundation;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Transactions
{
	partial class OrderExpirationTransactionOptionTableViewCell
	{
		[Outlet]
		UIKit.UILabel ErrorLabel { get; set; }

		[Outlet]
		FenvaRex.Mobile.iOS.UILibrary.TextInputs.CiTextInput ExpiryDateTextField { get; set; }

		[Outlet]
		UIKit.UIView SeparatorLine { get; set; }

		[Outlet]
		UIKit.UIView SeparatorLineCollapsed { get; set; }

		[Outlet]
		FenvaRex.Mobile.iOS.UILibrary.CiLabel TitleLabel { get; set; }

		[Outlet]
		UIKit.UIButton UntilCancelledButton { get; set; }

		[Outlet]
		UIKit.UIButton UntilTimeButton { get; set; }

		void ReleaseDesignerOutlets ()
		{
			if (ErrorLabel != null) {
				ErrorLabel.Dispose ();
				ErrorLabel = null;
			}

			if (ExpiryDateTextField != null) {
				ExpiryDateTextField.Dispose ();
				ExpiryDateTextField = null;
			}

			if (SeparatorLine != null) {
				SeparatorLine.Dispose ();
				SeparatorLine = null;
			}

			if (SeparatorLineCollapsed != null) {
				SeparatorLineCollapsed.Dispose ();
				SeparatorLineCollapsed = null;
			}

			if (TitleLabel != null) {
				TitleLabel.Dispose ();
				TitleLabel = null;
			}

			if (UntilCancelledButton != null) {
				UntilCancelledButton.Dispose ();
				UntilCancelledButton = null;
			}

			if (UntilTimeButton != null) {
				UntilTimeButton.Dispose ();
				UntilTimeButton = null;
			}
		}
	}
}

using System.CodeDom.Compiler;
using Foundation;
using UIKit;
using FenvaRex.Mobile.iOS.Controls;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Transactions.Orders.Order
{
	partial class SimpleOrderTableViewCell
	{
		[Outlet]
		[GeneratedCode ("iOS Designer", "1.0")]
		NSLayoutConstraint ContentViewToTopLayoutConstraint { get; set; }

		[Outlet]
		FenvaRex.Mobile.iOS.UILibrary.CiLabel DistanceLabel { get; set; }

		[Outlet]
		[GeneratedCode ("iOS Designer", "1.0")]
		FenvaRex.Mobile.iOS.UILibrary.CiLabel MarketName { get; set; }

		[Outlet]
		NSLayoutConstraint MarketNameToStatusConstraint { get; set; }

		[Outlet]
		[GeneratedCode ("iOS Designer", "1.0")]
		FenvaRex.Mobile.iOS.Controls.MarketStatusView MarketStatusView { get; set; }

		[Outlet]
		[GeneratedCode ("iOS Designer", "1.0")]
		UIKit.UIView OrderBackgroundView { get; set; }

		[Outlet]
		FenvaRex.Mobile.iOS.UILibrary.CiLabel OrderDetailsLabel { get; set; }

		[Outlet]
		UIView SeparatorView { get; set; }

		void ReleaseDesignerOutlets ()
		{
			if (MarketStatusView != null) {
				MarketStatusView.Dispose ();
				MarketStatusView = null;
			}

			if (ContentViewToTopLayoutConstraint != null) {
				ContentViewToTopLayoutConstraint.Dispose ();
				ContentViewToTopLayoutConstraint = null;
			}

			if (MarketName != null) {
				MarketName.Dispose ();
				MarketName = null;
			}

			if (OrderBackgroundView != null) {
				OrderBackgroundView.Dispose ();
				OrderBackgroundView = null;
			}

			if (DistanceLabel != null) {
				DistanceLabel.Dispose ();
				DistanceLabel = null;
			}

			if (MarketNameToStatusConstraint != null) {
				MarketNameToStatusConstraint.Dispose ();
				MarketNameToStatusConstraint = null;
			}

			if (OrderDetailsLabel != null) {
				OrderDetailsLabel.Dispose ();
				OrderDetailsLabel = null;
			}

			if (SeparatorView != null) {
				SeparatorView.Dispose ();
				SeparatorView = null;
			}
		}
	}
}

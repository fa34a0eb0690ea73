using Foundation;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Transactions
{
	partial class KnockoutLevelTableViewCell
	{
		[Outlet]
		UIKit.UIImageView IconView { get; set; }

		[Outlet]
		FenvaRex.Mobile.iOS.UILibrary.CiLabel KnockoutLevelLabel { get; set; }

		void ReleaseDesignerOutlets ()
		{
			if (IconView != null) {
				IconView.Dispose ();
				IconView = null;
			}

			if (KnockoutLevelLabel != null) {
				KnockoutLevelLabel.Dispose ();
				KnockoutLevelLabel = null;
			}
		}
	}
}

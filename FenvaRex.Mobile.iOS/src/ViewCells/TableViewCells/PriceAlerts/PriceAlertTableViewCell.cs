/*
 * A swipeable price-alert row that also shows the market name. AwakeFromNib sets the fonts of four
 * labels and turns on touches. SetupAndBindMenus attaches a PriceAlertMenu to PriceAlertBackground
 * and makes that same view the one the swipe drags. Unlike the market-overview variant, it sets up
 * no layout callbacks and declares no bindings here.
 */
using FenvaRex.Mobile.Core.Converters;
using FenvaRex.Mobile.Core.PresentationObjects.PriceAlerts.PriceAlert;
using FenvaRex.Mobile.iOS.DataSources.TableSources.PriceAlerts;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.UTILITY.Animations;
using Foundation;
using MvvmCross.Binding.BindingContext;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.PriceAlerts
{
	[Register("PriceAlertTableViewCell")]
	public class PriceAlertTableViewCell : SwipeableViewCell
	{
		public static readonly NSString Key = new NSString("PriceAlertTableViewCell");
		public static readonly UINib Nib;

		static PriceAlertTableViewCell()
		{
			Nib = UINib.FromName("PriceAlertTableViewCell", NSBundle.MainBundle);
		}

        public override void AwakeFromNib()
        {
			base.AwakeFromNib();
            
			SetLabelsStyle();

			// Turned on after the base wake-up so the swipe gestures on the cell receive touches.
			UserInteractionEnabled = true;
        }

		public override void SetupAndBindMenus()
        {
			// BoundTableViewCell gives the menu a reference back to this row.
			CIMenu = new DataSources.TableSources.PriceAlerts.PriceAlertMenu { BoundTableViewCell = this };

			   CIMenu.SetMenuEventHandlers(PriceAlertBackground);

			GrabbableView = PriceAlertBackground;
        }
        
		private void SetLabelsStyle()
		{
			Criterion.ApplyStyle(FontName.OpenSansRegular, FontSize.Small);
			Direction.ApplyStyle(FontName.OpenSansRegular, FontSize.Smaller);
			Distance.ApplyStyle(FontName.OpenSansRegular, FontSize.Small);
			// MarketName is the one label given a larger size (Medium) than the others.
			MarketName.ApplyStyle(FontName.OpenSansRegular, FontSize.Medium);
		}

		[Outlet]
		private CiLabel Criterion { get; set; }

		[Outlet]
		private CiLabel Direction { get; set; }

		[Outlet]
		private CiLabel Distance { get; set; }

		[Outlet]
		private CiLabel MarketName { get; set; }

		[Outlet]
		private CiLabel Price { get; set; }

		[Outlet]
		private UIView PriceAlertBackground { get; set; }

		[Outlet]
		private UIView SeparatorView { get; set; }

		/// <summary>
		/// Disposes the seven outlets and sets them to null, skipping any the nib did not connect.
		/// </summary>
		private void ReleaseDesignerOutlets()
		{
			if (Criterion != null)
			{
				Criterion.Dispose();
				Criterion = null;
			}

			if (Direction != null)
			{
				Direction.Dispose();
				Direction = null;
			}

			if (Distance != null)
			{
				Distance.Dispose();
				Distance = null;
			}

			if (MarketName != null)
			{
				MarketName.Dispose();
				MarketName = null;
			}
			
			if (Price != null)
			{
				Price.Dispose();
				Price = null;
			}

			if (PriceAlertBackground != null)
			{
				PriceAlertBackground.Dispose();
				PriceAlertBackground = null;
			}

			if (SeparatorView != null)
			{
				SeparatorView.Dispose();
				SeparatorView = null;
			}
		}
    }
}

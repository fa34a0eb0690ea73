/*
 * Header row of the menu table, holding inbox, settings and support buttons that come from a nib.
 * The only setup done in code is giving the support button its chat icon, once the nib has been
 * loaded.
 */
using System;
using FenvaRex.Mobile.Shared.Abstractions.Localisation;
using MvvmCross.Platforms.Ios.Binding.Views;
using Foundation;
using MvvmCross.Binding.BindingContext;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.UTILITY.Animations;
using FenvaRex.Mobile.Core.PresentationObjects.User.Interfaces;
using UIKit;
using MvvmCross.Commands;
using FenvaRex.Mobile.iOS.UTILITY;
using FenvaRex.Mobile.iOS.DataSources.TableSources.Session;
using FenvaRex.Mobile.iOS.UTILITY.CIIWSWarning;
using FenvaRex.Mobile.Core;
using FenvaRex.Mobile.Core.PresentationObjects.Startup;
using MvvmCross;
using FenvaRex.Mobile.iOS.UTILITY.Images;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Menu
{
	using global::Localytics;

	[Register("MenuHeaderTableViewCell")]
    public class MenuHeaderTableViewCell : MvxTableViewCell
    {
		public static readonly NSString Key = new NSString("MenuHeaderTableViewCell");
        public static readonly UINib Nib;

		static MenuHeaderTableViewCell()
		{
			Nib = UINib.FromName("MenuHeaderTableViewCell", NSBundle.MainBundle);
		}

		protected MenuHeaderTableViewCell(IntPtr handle) : base(handle)
        {

        }

        public override void AwakeFromNib()
        {
            // Outlets are already connected when AwakeFromNib runs, so SupportButton can be styled
            // here but not in the constructor.
            base.AwakeFromNib();

            SetStyles();
        }

        private void SetStyles()
        {
			var marketChatButtonImage = new MarketChatButtonImage();
			// The icon is set for the Normal state only, and UIButton uses that image for any
			// state that has no image of its own.
			SupportButton.SetImage(marketChatButtonImage.MarketChatIcon, UIControlState.Normal);
        }

		[Outlet]
		private CiButton InboxButton { get; set; }

		[Outlet]
		private CiButton SettingsButton { get; set; }

		[Outlet]
		private CiButton SupportButton { get; set; }
        
        /// <summary>
        /// Disposes the three button outlets and sets them to null, skipping any that were never
        /// connected.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
			if (InboxButton != null)
			{
				InboxButton.Dispose();
				InboxButton = null;
			}

			if (SettingsButton != null)
			{
				SettingsButton.Dispose();
				SettingsButton = null;
			}

			if (SupportButton != null)
			{
				SupportButton.Dispose();
				SupportButton = null;
			}
        }
    }
}

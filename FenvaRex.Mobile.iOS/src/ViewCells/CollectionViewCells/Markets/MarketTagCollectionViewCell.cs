/*
 * Provides a bindable collection cell loaded from a nib, with an icon, a tag label and a
 * background view. While the cell is highlighted, the background takes the pressed color, and
 * otherwise dark blue.
 */
using UIKit;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.iOS.Services.UI;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.UILibrary.Labels;
using MvvmCross.Platforms.Ios.Binding.Views;
using ObjCRuntime;
using Foundation;
using CoreGraphics;
using MvvmCross.Binding.BindingContext;
using FenvaRex.Mobile.Core.ViewModels.Helpers;
namespace FenvaRex.Mobile.iOS.ViewCells.CollectionViewCells.Markets
{
    [Register("MarketTagCollectionViewCell")]
    public  partial class MarketTagCollectionViewCell : MvxCollectionViewCell
    {
        static MarketTagCollectionViewCell()
        {
        }

        /// <summary>
        /// Only the setter is overridden here, so reading Highlighted still goes through the base
        /// getter.
        /// </summary>
        public override bool Highlighted
        {
            set
            {
                base.Highlighted = value;
                ViewBackground.BackgroundColor = value ?
                    Pressed : Constants.Colors.IosSpecific.Primary_Dark_Blue;
            }
        }

        /// <summary>
        /// Outlet properties are connected from the nib by name and stay set until
        /// ReleaseDesignerOutlets clears them.
        /// </summary>
        [Outlet]
        UIImageView IconImageView { get; set; }

        [Outlet]
        CiLabel Tag { get; set; }

        [Outlet]
        UIView ViewBackground { get; set; }

        public override void AwakeFromNib()
        {
            // Runs once the nib has loaded, so from then on Highlighted has a pressed color to
            // show.
            Pressed = Constants.Colors.IosSpecific.Primary_Dark_Blue_40_Percent;
        }

        /// <summary>
        /// Releases the three outlets in turn, disposing and nulling each one that is still set.
        /// </summary>
        void ReleaseDesignerOutlets()
        {
            if (IconImageView != null) {
                IconImageView.Dispose ();
                IconImageView = null;
            }

            if (Tag != null)
            {
                Tag.Dispose();
                Tag = null;
            }

            if (ViewBackground != null)
            {
                ViewBackground.Dispose();
                ViewBackground = null;
            }
        }
    }
}

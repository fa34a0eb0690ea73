/*
 * Provides a bindable collection cell loaded from a nib. While UIKit highlights the cell, its
 * background view shows a pressed color, and otherwise dark blue. The pressed color starts at the
 * 40 percent dark blue, and callers can replace it.
 */
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.iOS.Services.UI;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.UILibrary.Labels;
using MvvmCross.Platforms.Ios.Binding.Views;
using ObjCRuntime;
using Foundation;
using UIKit;
using CoreGraphics;
using MvvmCross.Binding.BindingContext;
namespace FenvaRex.Mobile.iOS.ViewCells.CollectionViewCells.Markets
{
    [Register("MarketInnerTagCollectionViewCell")]
    public partial class MarketInnerTagCollectionViewCell : MvxCollectionViewCell
    {
        static MarketInnerTagCollectionViewCell()
        {

        }

        public UIColor BackgroundPressedColor
        {
            set
            {
                // A null value restores the 40 percent dark blue default, so the pressed color is
                // never left unset.
                Pressed = value ?? Constants.Colors.IosSpecific.Primary_Dark_Blue_40_Percent;
            }
        }

        public override bool Highlighted
        {
            get => base.Highlighted;
            set
            {
                base.Highlighted = value;
                // Needs the ViewBackground outlet, which the nib sets and which stays set until
                // ReleaseDesignerOutlets clears it.
                ViewBackground.BackgroundColor = value ? 
                    Pressed : Constants.Colors.IosSpecific.Primary_Dark_Blue;
            }
        }

        [Outlet]
        CiLabel Tag { get; set; }

        [Outlet]
        UIView ViewBackground { get; set; }

        public override void AwakeFromNib()
        {
            Pressed = Constants.Colors.IosSpecific.Primary_Dark_Blue_40_Percent;
        }

        /// <summary>
        /// Disposes and nulls each outlet that is still connected. The null checks let a repeat
        /// call pass over outlets that were already released.
        /// </summary>
        void ReleaseDesignerOutlets()
        {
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

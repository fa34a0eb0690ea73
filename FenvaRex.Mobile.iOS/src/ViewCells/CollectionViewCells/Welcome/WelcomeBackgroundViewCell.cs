/*
 * Collection view cell for the welcome screen, exposed to Objective-C as
 * "WelcomeBackgroundViewCell". Designer outlets wire it to a logo, a sliding image view, an
 * animating stack view and a title label. WillDisplayCell starts the sliding image view scrolling.
 */
using System;
using FenvaRex.Mobile.Core.UI.Resources.Testing;
using FenvaRex.Mobile.iOS.Appearance;
using FenvaRex.Mobile.iOS.Controls;
using FenvaRex.Mobile.iOS.Models.Images;
using FenvaRex.Mobile.iOS.Services;
using FenvaRex.Mobile.iOS.Services.Targeting;
using FenvaRex.Mobile.iOS.UILibrary;
using Foundation;
using MvvmCross.Platforms.Ios.Binding.Views;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewCells.CollectionViewCells.Welcome
{
    [Register("WelcomeBackgroundViewCell")]
    public class WelcomeBackgroundViewCell : MvxCollectionViewCell
    {
        /// <summary>
        /// Native code creates the cell through this handle constructor.
        /// </summary>
        protected WelcomeBackgroundViewCell(IntPtr handle)
            : base(handle)
        {
        }

        static WelcomeBackgroundViewCell()
        {
        }

        /// <summary>
        /// SlidingImageView is a designer outlet, so this must run only after the cell has loaded
        /// with its outlets connected.
        /// </summary>
        public void WillDisplayCell()
        {
            SlidingImageView.StartScrolling();
        }

        [Outlet]
        UIImageView Logo { get; set; }

        [Outlet]
        SlidingImageView SlidingImageView { get; set; }

        [Outlet]
        AnimatingStackView SupportingTextContainter { get; set; }

        [Outlet]
        CiLabel TitleLabel { get; set; }

        void ReleaseDesignerOutlets()
        {
        }
    }
}

/*
 * A collection reusable header whose nib-connected background view and title label are themed once
 * in AwakeFromNib. The background uses the ColorConstants.InputMask theme.
 */
using FenvaRex.Mobile.Core.Statics.Constants;
using FenvaRex.Mobile.iOS.UILibrary;
using Foundation;
using UIKit;

namespace FenvaRex.Mobile.iOS.Views
{
    [Register("MenuHeaderView")]
    public class MenuHeaderView : MvvmCross.Platforms.Ios.Binding.Views.MvxCollectionReusableView
    {
        [Outlet]
        UIView BackgroundView { get; set; }

        [Outlet]
        CiLabel TitleLabel { get; set; }

        public override void AwakeFromNib()
        {
            base.AwakeFromNib();

            BackgroundView.ApplyTheme(ColorConstants.InputMask);

            TitleLabel.ApplyTheme();
        }

        void ReleaseDesignerOutlets()
        {
        }
    }
}

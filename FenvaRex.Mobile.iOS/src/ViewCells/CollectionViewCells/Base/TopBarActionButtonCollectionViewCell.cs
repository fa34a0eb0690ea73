/*
 * Nib-loaded collection view cell that shows one icon: setting the write-only IconResourcePath
 * converts the path with ToImage and puts the result in IconImageView.
 */
using FenvaRex.Mobile.CoreViewModels.Base;
using Foundation;
using UIKit;
using FenvaRex.Mobile.Cory.Infrastructure;
using FenvaRex.Mobile.iOS.CoryAddons.Helpers;
using MvvmCross.Platforms.Ios.Binding.Views;

namespace FenvaRex.Mobile.iOS.ViewCells.CollectionViewCells.Base
{
    /// <summary>
    /// Registers the class with the Objective-C runtime under its own name, so a nib can create
    /// instances by that name.
    /// </summary>
    [Register(nameof(TopBarActionButtonCollectionViewCell))]
    public class TopBarActionButtonCollectionViewCell : MvxCollectionViewCell
    {
        #region Outlets

        [Outlet]
        UIImageView IconImageView { get; set; }

        #endregion

        #region Properties
        

        [Outlet]
        UIView MainView { get; set; }

        public string IconResourcePath
        {
            // This dereferences the outlet, so set it only after the nib has connected
            // IconImageView; before that the outlet is null and this throws.
            set { IconImageView.Image = value.ToImage(); }
        }

        #endregion

        #region View
        public override void AwakeFromNib() { }

        #endregion

        #region View helper

        void ReleaseDesignerOutlets() { }

        #endregion
    }
}

/*
 * Nib-loaded collection view cell whose only outlet is a title label; nothing in this class sets
 * that label's text or changes the cell's size.
 */
using Foundation;
using UIKit;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.Cory.Infrastructure;
using FenvaRex.Mobile.iOS.Constants;
using MvvmCross.Platforms.Ios.Binding.Views;

namespace FenvaRex.Mobile.iOS.ViewCells.CollectionViewCells.Base
{
   [Register(nameof(TopBarFixedWidthTitleCollectionViewCell))]
    public class TopBarFixedWidthTitleCollectionViewCell : MvxCollectionViewCell
    {
        #region Outlets

        /// <summary>
        /// Private like every outlet here, and null until the nib connects it when the cell loads.
        /// </summary>
        [Outlet]
        CiLabel TitleLabel { get; set; }

        #endregion

        #region View
        public override void AwakeFromNib() { }

        #endregion

        #region View helper

        void ReleaseDesignerOutlets()
        { }

        #endregion
    }
}

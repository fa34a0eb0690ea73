/*
 * Nib-loaded collection view cell that exposes an image view, a container view and a plain UIKit
 * title label as outlets, and declares no public properties for setting them.
 */
using Foundation;
using UIKit;
using MvvmCross.Binding.BindingContext;
using FenvaRex.Mobile.CoreViewModels.MenuViewModel;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Cory.Common.Helpers;
using FenvaRex.Mobile.iOS.Constants;
using FenvaRex.Mobile.iOS.CoryAddons.Helpers;
using FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Common;
using FenvaRex.Mobile.Core.Constants.TradingHeaderList;
using MvvmCross.Platforms.Ios.Binding.Views;

namespace FenvaRex.Mobile.iOS.ViewCells.CollectionViewCells.UILibrary
{
    /// <summary>
    /// Registered under its class name so a nib can instantiate it.
    /// </summary>
    [Register(nameof(IconCollectionViewCell))]
    public class IconCollectionViewCell : MvxCollectionViewCell
    {
        #region Outlets

        [Outlet]
        UIImageView IconImageView { get; set; }

        [Outlet]
        UIView MenuItemContainerView { get; set; }

        /// <summary>
        /// A plain UILabel, unlike the CiLabel titles that the top-bar cells use, so any
        /// app-specific label styling has to be applied separately.
        /// </summary>
        [Outlet]
        UILabel TitleLabel { get; set; }

        #endregion

        #region View

        public override void AwakeFromNib() { }

        #endregion

        #region View helper

        void ReleaseDesignerOutlets() { }

        #endregion
    }
}

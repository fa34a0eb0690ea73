/*
 * Nib-loaded menu cell that shows its entry as a button title: setting Text sets MenuItemButton's
 * title for the Normal state. The cell also exposes a container view and its own width layout
 * constraint as outlets.
 */
using Foundation;
using UIKit;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Binding;
using FenvaRex.Mobile.Cory.Infrastructure;
using FenvaRex.Mobile.iOS.CoryAddons.Constants.Fonts;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.Constants;
using FenvaRex.Mobile.CoreViewModels.MenuViewModel;
using FenvaRex.Mobile.Core.Constants.TradingHeaderList;
using FenvaRex.Mobile.Core.Constants;
using MvvmCross.Platforms.Ios.Binding.Views;

namespace FenvaRex.Mobile.iOS.ViewCells.CollectionViewCells.Menu
{
    [Register(nameof(MenuItemCollectionViewCell))]
    public class MenuItemCollectionViewCell : MvxCollectionViewCell
    {
        #region Properties

        public string Text
        {
            // Only the Normal state gets a title here; UIButton falls back to it for highlighted,
            // selected and disabled states that have no title of their own.
            set { MenuItemButton.SetTitle(value, UIControlState.Normal); }
        }

        #endregion

        #region Outlets

        [Outlet]
        NSLayoutConstraint CellWidthConstraint { get; set; }

        [Outlet]
        CiButton MenuItemButton { get; set; }

        [Outlet]
        UIView MenuItemContainerView { get; set; }

        #endregion

        #region View
        public override void AwakeFromNib() { }

        void SetStyles() { }

        #endregion

        #region View helper

        void ReleaseDesignerOutlets() { }

        #endregion
    }
}

/*
 * Table cell built from a nib with a single title label outlet; it applies no styling or bindings
 * of its own when it awakes.
 */
using FenvaRex.Mobile.Shared.Infrastructure.Constants;
using Foundation;
using MvvmCross.Platforms.Ios.Binding.Views;
using System;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.App
{
    [Register(nameof(MenuTableViewCell))]
    public class MenuTableViewCell : MvxTableViewCell
    {
        #region [Variables]

        public static readonly NSString Key = new NSString(nameof(MenuTableViewCell));
        public static readonly UINib Nib;

        private UILabel _menuItemTitle;

        #endregion

        #region [Life Cycle]

        /// <summary>
        /// Handle constructor the Xamarin runtime uses to wrap the native cell that the nib loader
        /// creates; it does no setup, since outlets are connected only later.
        /// </summary>
        protected MenuTableViewCell(IntPtr handle) : base(handle) { }

        public override void AwakeFromNib()
        {
        }

        #endregion

        #region [Outlets]

        [Outlet]
        private UILabel MenuItemTitle { set => _menuItemTitle = value; }

        private void ReleaseDesignerOutlets()
        {
        }

        #endregion
    }
}

/*
 * Table cell class with no outlets or logic of its own. It is registered under its class name so a
 * nib can name it as its custom class, and any content it has comes from the nib alone.
 */
using Foundation;

using MvvmCross.Platforms.Ios.Binding.Views;

using System;

using UIKit;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Common
{
    [Register(nameof(EmptyTableViewCell))]
    public class EmptyTableViewCell : MvxTableViewCell
    {
        #region [Variables]

        public static readonly NSString Key = new NSString(nameof(EmptyTableViewCell));
        public static readonly UINib Nib;

        #endregion

        #region [Life Cycle]

        protected EmptyTableViewCell(IntPtr handle) : base(handle) { }

        #endregion

        #region [Outlets]

        private void ReleaseDesignerOutlets()
        {
            
        }

        #endregion
    }
}

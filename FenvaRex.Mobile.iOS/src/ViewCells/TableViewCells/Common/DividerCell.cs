/*
 * Table cell from a nib holding a single separator line view; it adds no behaviour beyond the
 * outlet, so its look comes from the nib.
 */
using Foundation;

using MvvmCross.Platforms.Ios.Binding.Views;

using System;

using UIKit;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Common
{
    [Register(nameof(DividerCell))]
    public class DividerCell : MvxTableViewCell
    {
        #region [Variables]

        public static readonly NSString Key = new NSString(nameof(DividerCell));
        public static readonly UINib Nib;

        private UIView _separatorLineView;

        #endregion

        #region [Life Cycle]

        protected DividerCell(IntPtr handle) : base(handle) { }

        public override void AwakeFromNib()
        {

        }

        #endregion

        #region [Outlets]

        /// <summary>
        /// Stores the line view handed over by the nib loader; the cell does not otherwise read it.
        /// </summary>
        [Outlet]
        private UIView SeparatorLineView { set => _separatorLineView = value; }

        private void ReleaseDesignerOutlets()
        {
             
        }

        #endregion
    }
}

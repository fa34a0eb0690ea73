/*
 * A nib-backed table cell holding one Name label, used in market search. The runtime builds it
 * through the handle constructor, and its designer outlet is released on cleanup.
 */
using System;
using Foundation;
using UIKit;
using MvvmCross.Platforms.Ios.Binding.Views;
using ObjCRuntime;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Markets.SearchMarkets
{
    [Register ("BackTableViewCell")]
    public class BackTableViewCell : MvxTableViewCell
    {
		public static readonly NSString Key = new NSString ("BackTableViewCell");
        public static readonly UINib Nib;

        protected BackTableViewCell(IntPtr handle) : base(handle)
        {
        }

        [Outlet]
        UILabel Name { get; set; }

        /// <summary>
        /// Disposes the native label and nulls the reference so it is not touched after release.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            if (Name != null)
            {
                Name.Dispose();
                Name = null;
            }
        }
    }
}

/*
 * A search cell that shows a single text label and turns off the tap highlight once the nib loads.
 * It is created through the native handle constructor and releases its outlet when done.
 */
using System;
using Foundation;
using UIKit;
using MvvmCross.Platforms.Ios.Binding.Views;
using ObjCRuntime;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Markets.SearchMarkets
{
    [Register ("LabelTableViewCell")]
    public class LabelTableViewCell : MvxTableViewCell
    {
		public static readonly NSString Key = new NSString ("LabelTableViewCell");
        public static readonly UINib Nib;

        protected LabelTableViewCell(IntPtr handle) : base(handle)
        {
        }

        /// <summary>
        /// Selection style is set after the nib loads, so tapping this row never highlights it,
        /// whatever the table's setting.
        /// </summary>
        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
            SelectionStyle = UITableViewCellSelectionStyle.None;
        }

        [Outlet]
        UILabel Text { get; set; }

        /// <summary>
        /// Frees the native Text label and nulls it; a cell that is already released is skipped by
        /// the null check.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            if (Text != null)
            {
                Text.Dispose();
                Text = null;
            }
        }
    }
}

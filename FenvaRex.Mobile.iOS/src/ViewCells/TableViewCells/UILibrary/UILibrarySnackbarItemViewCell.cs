/*
 * Table cell that runs its snackbar outlet through a show-then-hide cycle as soon as the nib
 * loads. A handler on OnShowCompleted starts hiding, with a 2.5 second time span, once the show
 * finishes. ShowInTime is then started with a 0.5 second time span. Both completion callbacks are
 * empty.
 */
using System;
using Foundation;
using MvvmCross.Platforms.Ios.Binding.Views;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.UILibrary
{
    [Register ("UILibrarySnackbarItemViewCell")]
    public partial class UILibrarySnackbarItemViewCell : MvxTableViewCell
    {
        public static readonly NSString Key = new NSString ("UILibrarySnackbarItemViewCell");
        public static readonly UINib Nib;

        protected UILibrarySnackbarItemViewCell (IntPtr handle) : base (handle)
        {
            // Note: this .ctor should not contain any initialization logic.
        }

        public override void AwakeFromNib ()
        {
            base.AwakeFromNib ();

            // The handler is attached before ShowInTime starts, so the show's completion is always
            // observed; each AwakeFromNib adds one more handler.
            Snackbar.OnShowCompleted += (sender, e) =>
            {
                Snackbar.HideInTime (TimeSpan.FromSeconds (2.5), () => { });
            };

            // Showing starts immediately on nib load, not when the cell is displayed or given
            // data.
            Snackbar.ShowInTime (TimeSpan.FromSeconds (0.5), () => { });
        }

        static UILibrarySnackbarItemViewCell ()
        {
            Nib = UINib.FromName ("UILibrarySnackbarItemViewCell", NSBundle.MainBundle);
        }
    }
}

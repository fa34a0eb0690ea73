/*
 * UI library headline row. After the cell gets a data context, its one label is bound to the Title
 * of a UILibraryHeadlineViewModelItem and then styled. Key and Nib use the Register name, and the
 * nib is loaded in the static constructor at the end of the class.
 */
#region

using System;
using FenvaRex.Mobile.iOS.Extensions;
using Foundation;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Binding.Views;
using UIKit;

#endregion


namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.UILibrary
{
    [Register("UILibraryHeadlineTableViewCell")]
    public class UILibraryHeadlineTableViewCell : MvxTableViewCell
    {
        #region Constants, Constructors, Statics and Fields

        public static readonly NSString Key = new NSString("UILibraryHeadlineTableViewCell");
        public static readonly UINib Nib;

        #endregion

        #region Outlets

        [Outlet]
        private UILabel TitleValue { get; set; }

        /// <summary>
        /// Disposes and clears the label outlet if it is set.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            if (TitleValue != null)
            {
                TitleValue.Dispose();
                TitleValue = null;
            }
        }

        #endregion

        protected UILibraryHeadlineTableViewCell(IntPtr handle)
            : base(handle)
        {
        }

        public override void AwakeFromNib()
        {
            this.DelayBind(() =>
            {
                var set = this.CreateBindingSet<UILibraryHeadlineTableViewCell, UILibraryHeadlineViewModelItem>();
                set.Bind(TitleValue).To(viewModel => viewModel.Title);
                set.Apply();

                // Styling runs inside the deferred block, after Apply, so it happens only once a
                // data context exists.
                TitleValue.ApplyStyling();
            });
        }

        static UILibraryHeadlineTableViewCell()
        {
            Nib = UINib.FromName("UILibraryHeadlineTableViewCell", NSBundle.MainBundle);
        }
    }
}

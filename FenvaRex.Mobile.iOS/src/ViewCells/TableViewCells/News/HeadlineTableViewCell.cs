/*
 * Headline row for news lists. Its nib is loaded once in the static constructor, and once the cell
 * has a data context its two labels are bound to the Title and Date of a HeadlineItemViewModel.
 */
#region

using System;
using Foundation;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Binding.Views;
using UIKit;

#endregion

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.News
{
    [Register("HeadlineTableViewCell")]
    public class HeadlineTableViewCell : MvxTableViewCell
    {
        #region Constants, Constructors, Statics and Fields

        public static readonly NSString Key = new NSString("HeadlineTableViewCell");
        public static readonly UINib Nib;

        #endregion

        static HeadlineTableViewCell()
        {
            Nib = UINib.FromName("HeadlineTableViewCell", NSBundle.MainBundle);
        }

        protected HeadlineTableViewCell(IntPtr handle)
            : base(handle)
        {
        }

        public override void AwakeFromNib()
        {
            // Deferred until the cell has a data context; nothing is bound before then.
            this.DelayBind(() =>
            {
                var set = this.CreateBindingSet<HeadlineTableViewCell, HeadlineItemViewModel>();
                set.Bind(TitleLabel).To(viewModel => viewModel.Title);
                // Date goes straight to the label's text, so any formatting has to come from the
                // view model.
                set.Bind(DateLabel).To(viewModel => viewModel.Date);
                set.Apply();
            });
        }

        #region Outlets

        [Outlet]
        private UILabel DateLabel { get; set; }

        [Outlet]
        private UILabel TitleLabel { get; set; }

        /// <summary>
        /// Disposes and clears each label outlet that is still set.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            if (DateLabel != null)
            {
                DateLabel.Dispose();
                DateLabel = null;
            }

            if (TitleLabel != null)
            {
                TitleLabel.Dispose();
                TitleLabel = null;
            }
        }

        #endregion
    }
}

/*
 * A cell holding one button; after waking from its nib, the button's title is bound to ButtonTitle
 * and its tap to SelectCommand on a ReadMoreCellViewModel.
 */
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.Core.ViewModels.Cells.GetShareDealingAccount;
using Foundation;
using MvvmCross.Platforms.Ios.Binding;
using MvvmCross.Platforms.Ios.Binding.Views;
using System;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.GetShareDealingAccount
{
    [Register("ReadMoreCell")]
    public class ReadMoreCell : MvxTableViewCell
    {
        public static readonly NSString Key = new NSString(nameof(ReadMoreCell));

        public static readonly UINib Nib;

        #region Outlets

        [Outlet]
        CiButton ReadMoreButton { get; set; }

        #endregion

        #region Lifecycle

        protected ReadMoreCell(IntPtr handle) : base(handle) { }

        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
            Bind();
        }

        #endregion

        #region Methods

        private void Bind()
        {
            var set = this.CreateBindingSet<ReadMoreCell, ReadMoreCellViewModel>();

            // Both binding targets on the button are named by strings and resolved by MvvmCross at
            // runtime.
            set.Bind(ReadMoreButton)
               .For("Title")
               .To(vm => vm.ButtonTitle);

            // A tap on the button executes SelectCommand.
            set.Bind(ReadMoreButton)
               .For("TouchUpInsideCommand")
               .To(vm => vm.SelectCommand);

            set.Apply();
        }

        /// <summary>
        /// Disposes the button outlet and nulls it; a second call does nothing.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            if (ReadMoreButton != null)
            {
                ReadMoreButton.Dispose();
                ReadMoreButton = null;
            }
        }

        #endregion
    }
}

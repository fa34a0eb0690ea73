/*
 * A table cell for the last item of a list; after waking from its nib, MvvmCross binds its label
 * to the Description of a LastItemCellViewModel.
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
    [Register ("LastItemCell")]
    public class LastItemCell : MvxTableViewCell
    {
        public static readonly NSString Key = new NSString(nameof(LastItemCell));

        public static readonly UINib Nib;

        #region Outlets

        [Outlet]
        CiLabel LastItemLabel { get; set; }

        #endregion

        #region Lifecycle

        protected LastItemCell(IntPtr handle) : base(handle) { }

        /// <summary>
        /// Bind needs the label outlet, which is connected by the time this runs.
        /// </summary>
        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
            Bind();
        }

        #endregion

        #region Methods

        private void Bind()
        {
            var set = this.CreateBindingSet<LastItemCell, LastItemCellViewModel>();
            set.Bind(LastItemLabel)
               .To(vm => vm.Description);
            set.Apply();
        }

        /// <summary>
        /// Disposes the label outlet and nulls it; a second call does nothing.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            if (LastItemLabel != null)
            {
                LastItemLabel.Dispose();
                LastItemLabel = null;
            }
        }

        #endregion
    }
}

/*
 * A table cell, loaded from a nib, that shows a bullet item; once the nib has woken the cell,
 * MvvmCross binds its label to the Description of a BulletItemCellViewModel.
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
    [Register ("BulletItemCell")]
    public class BulletItemCell : MvxTableViewCell
    {
        public static readonly NSString Key = new NSString(nameof(BulletItemCell));

        public static readonly UINib Nib;

        #region Outlets

        [Outlet]
        CiLabel BulletItemLabel { get; set; }

        #endregion

        #region Lifecycle

        protected BulletItemCell(IntPtr handle) : base(handle) { }

        /// <summary>
        /// Binding runs after base.AwakeFromNib, when the outlet is connected, and is set up once
        /// per cell instance.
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
            var set = this.CreateBindingSet<BulletItemCell, BulletItemCellViewModel>();
            set.Bind(BulletItemLabel)
                .To(vm => vm.Description);
            set.Apply();
        }

        /// <summary>
        /// Disposes the label outlet and nulls it; a second call does nothing.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            if (BulletItemLabel != null)
            {
                BulletItemLabel.Dispose();
                BulletItemLabel = null;
            }
        }

        #endregion
    }
}

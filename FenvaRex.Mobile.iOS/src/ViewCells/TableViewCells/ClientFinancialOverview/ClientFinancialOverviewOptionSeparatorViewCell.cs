/*
 * Separator row cell for the client financial overview. Once the cell has a data context, it binds
 * its single label to the LabelText of a ClientFinancialOverviewOptionsSelectedGroupViewModelItem
 * and then applies the label's styling. Its nib is loaded once in the static constructor, and its
 * one outlet is released by ReleaseDesignerOutlets.
 */
#region

using System;
using FenvaRex.Mobile.iOS.Extensions;
using FenvaRex.Mobile.iOS.UILibrary;
using Foundation;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Binding.Views;
using UIKit;

#endregion

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.ClientFinancialOverview
{
    [Register("ClientFinancialOverviewOptionSeparatorViewCell")]
    public class ClientFinancialOverviewOptionSeparatorViewCell : MvxTableViewCell
    {
        #region Constants, Constructors, Statics and Fields

        public static readonly NSString Key = new NSString("ClientFinancialOverviewOptionSeparatorViewCell");
        public static readonly UIKit.UINib Nib;

        #endregion

        static ClientFinancialOverviewOptionSeparatorViewCell()
        {
            Nib = UINib.FromName("ClientFinancialOverviewOptionSeparatorViewCell", NSBundle.MainBundle);
        }

        protected ClientFinancialOverviewOptionSeparatorViewCell(IntPtr handle)
            : base(handle)
        {
        }

        public override void AwakeFromNib()
        {
            // DelayBind defers the block until the cell has a data context, so binding and styling
            // run after the view model is attached rather than straight from the nib.
            this.DelayBind(() =>
            {
                Bind();
                StyleViews();
            });
        }

        #region Helpers

        private void Bind()
        {
            var set = this.CreateBindingSet<ClientFinancialOverviewOptionSeparatorViewCell, ClientFinancialOverviewOptionsSelectedGroupViewModelItem>();
            // The label's default binding target is its text, fed from LabelText.
            set.Bind(SeparatorLabel).To(viewModel => viewModel.LabelText);
            set.Apply();
        }

        private void StyleViews()
        {
            SeparatorLabel.ApplyStyling();
        }
        #endregion

        #region Outlets

        [Outlet]
        private CiLabel SeparatorLabel { get; set; }

        /// <summary>
        /// Disposes and clears the label outlet if it is still set.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            if (SeparatorLabel != null)
            {
                SeparatorLabel.Dispose();
                SeparatorLabel = null;
            }
        }

        #endregion
    }
}

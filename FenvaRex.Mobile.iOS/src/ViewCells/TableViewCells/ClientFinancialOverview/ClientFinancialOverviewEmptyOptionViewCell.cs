/*
 * Table cell loaded from its own nib for an empty option row in the client financial overview. It
 * binds nothing and holds only two height constraint outlets, which this class itself never
 * changes.
 */
#region

using System;
using Foundation;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Binding.Views;

#endregion

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.ClientFinancialOverview
{
    [Register("ClientFinancialOverviewEmptyOptionViewCell")]
    public class ClientFinancialOverviewEmptyOptionViewCell : MvxTableViewCell
    {
        #region Constants, Constructors, Statics and Fields

        /// <summary>
        /// Same string as the Register name and the nib file name below.
        /// </summary>
        public static readonly NSString Key = new NSString("ClientFinancialOverviewEmptyOptionViewCell");
        public static readonly UIKit.UINib Nib;

        #endregion

        static ClientFinancialOverviewEmptyOptionViewCell()
        {
            // Loaded once per type from the main bundle, before any static member is first used.
            Nib = UIKit.UINib.FromName("ClientFinancialOverviewEmptyOptionViewCell", NSBundle.MainBundle);
        }

        protected ClientFinancialOverviewEmptyOptionViewCell(IntPtr handle)
            : base(handle)
        {
        }

        #region Outlets

        [Outlet]
        private UIKit.NSLayoutConstraint NonZeroHeightConstraint { get; set; }

        [Outlet]
        private UIKit.NSLayoutConstraint ZeroHeightConstraint { get; set; }

        /// <summary>
        /// Disposes each outlet that is still set and nulls it, so a second call finds nothing left
        /// to dispose.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            if (NonZeroHeightConstraint != null)
            {
                NonZeroHeightConstraint.Dispose();
                NonZeroHeightConstraint = null;
            }

            if (ZeroHeightConstraint != null)
            {
                ZeroHeightConstraint.Dispose();
                ZeroHeightConstraint = null;
            }
        }

        #endregion
    }
}

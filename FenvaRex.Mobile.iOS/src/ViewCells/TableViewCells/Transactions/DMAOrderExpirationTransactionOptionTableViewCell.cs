/*
 * Shows a DMA order's expiration option as a title label and a validity label under a separator
 * line. When the nib loads, the cell first styles both labels and the separator. It then registers
 * a delayed binding that runs once the cell gets its data context. That binding maps the option's
 * Title and FormattedValiditySelection onto the two labels.
 */
using Foundation;
using System;
using MvvmCross.Platforms.Ios.Binding.Views;
using UIKit;
using FenvaRex.Mobile.iOS.Macros;
using FenvaRex.Mobile.iOS.Attributes;
using FenvaRex.Mobile.iOS.UILibrary;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Binding;
using FenvaRex.Mobile.Core.Orders;
using FenvaRex.Mobile.Core.Options;
using FenvaRex.Mobile.Core.Models.ExecutionPricing;
namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Transactions
{
    [Register ("DMAOrderExpirationTransactionOptionTableViewCell")]
    public partial class DMAOrderExpirationTransactionOptionTableViewCell : MvxTableViewCell
    {
        public static readonly NSString Key = new NSString ("DMAOrderExpirationTransactionOptionTableViewCell");
        public static readonly UINib Nib;

        static DMAOrderExpirationTransactionOptionTableViewCell ()
        {
            Nib = UINib.FromName ("DMAOrderExpirationTransactionOptionTableViewCell", NSBundle.MainBundle);
        }

        /// <summary>
        /// Native-handle constructor; no setup happens here, since the outlets used by SetStyle and
        /// Bind are not connected until AwakeFromNib.
        /// </summary>
        protected DMAOrderExpirationTransactionOptionTableViewCell (IntPtr handle) : base(handle) { }

        public override void AwakeFromNib ()
        {
            base.AwakeFromNib ();

            SetStyle ();
            // Styling runs before binding is registered; the bound values only arrive later, when
            // the data context is set.
            Bind ();
        }

        void SetStyle ()
        {
            TitleLabel.Style = CiTransactionTextStyle.PrimaryLabel ();
            ValidToLabel.Style = CiTransactionTextStyle.PrimaryLabel ();
            SeparatorLine.BackgroundColor = CiMobileStyle.PrimaryColor;
        }

        void Bind ()
        {
            // DelayBind defers creating the bindings until a data context is assigned, so a reused
            // cell is not bound to an empty source.
            this.DelayBind (() =>
            {
                var set = this.CreateBindingSet <DMAOrderExpirationTransactionOptionTableViewCell, DMAOrderExpirationTransactionOption> ();

                set.Bind (TitleLabel).For (label => label.Text)
                                     .To (option => option.Title);
                set.Bind (ValidToLabel).For (label => label.Text)
                                       .To (option => option.FormattedValiditySelection);

                // Without Apply the descriptions in the set never become live bindings and the
                // labels stay empty.
                set.Apply ();
            });
        }
    }
}

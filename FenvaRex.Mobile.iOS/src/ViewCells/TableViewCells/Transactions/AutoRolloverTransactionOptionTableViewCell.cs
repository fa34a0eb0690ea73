/*
 * Table cell for the auto-rollover transaction option, loaded from a nib of the same name. It
 * supplies its designer accordion outlet to the generic base. The base then binds the whole option
 * to the accordion's StandardOption and calls BindCustom, where this cell adds a binding of the
 * option's TrailingStopOption. Both bindings are created only when the base's delayed bind runs,
 * after the cell receives its data context.
 */
using System;
using Foundation;
using MvvmCross.Platforms.Ios.Views;
using UIKit;
using FenvaRex.Mobile.iOS.UILibrary.Accordion;
using System.Windows.Input;
using FenvaRex.Mobile.Core.Options;
using FenvaRex.Mobile.Core.ResourceProviders.Interfaces;
using FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Watchlist;
using FenvaRex.Mobile.iOS.ViewCells.TableViewCells.ClientFinancialOverview;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Domain.Adapter.DomainModelExtension;
using Localytics = LocalyticsXamarin.iOS.LocalyticsManager;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Localization;
using MvvmCross.Platforms.Ios.Binding;
using Microsoft.Extensions.Logging;
using MvvmCross;
using FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Base;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Transactions
{
    [Register ("AutoRolloverTransactionOptionTableViewCell")]
    public partial class AutoRolloverTransactionOptionTableViewCell :
        TransactionOptionTableViewCellBase <AutoRolloverSelectableTransactionOption>
    {
        /// <summary>
        /// Key and Nib use the same string as the Register attribute and the nib file name, so all
        /// three must change together.
        /// </summary>
        public static readonly NSString Key = new NSString ("AutoRolloverTransactionOptionTableViewCell");
        public static readonly UINib Nib;

        static AutoRolloverTransactionOptionTableViewCell ()
        {
            Nib = UINib.FromName ("AutoRolloverTransactionOptionTableViewCell", NSBundle.MainBundle);
        }

        /// <summary>
        /// Native-handle constructor used when the runtime builds the cell from the nib; the base
        /// constructor registers the delayed binding.
        /// </summary>
        protected AutoRolloverTransactionOptionTableViewCell (IntPtr handle) : base (handle) {}

        /// <summary>
        /// Read by the base Bind, not in the constructor, because outlets are connected only after
        /// the nib loads.
        /// </summary>
        protected override CiAccordion AccordionView
        {
            get { return CiAutoRolloverAccordionView; }
        }

        protected override void BindCustom (MvxFluentBindingDescriptionSet <TransactionOptionTableViewCellBase <AutoRolloverSelectableTransactionOption>, AutoRolloverSelectableTransactionOption> set)
        {
            // The set already holds the StandardOption binding from the base, and the base calls
            // Apply after this method returns, so Apply must not be called here.
            base.BindCustom (set);

            set.Bind (CiAutoRolloverAccordionView).For (accordion => accordion.TrailingStopOptionMvxProperty)
                                                  .To (option => option.TrailingStopOption);
        }
    }
}

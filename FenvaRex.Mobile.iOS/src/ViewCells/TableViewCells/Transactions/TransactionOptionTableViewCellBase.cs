/*
 * Generic base for transaction option cells that show their option in an accordion. The
 * constructor registers Bind as a delayed binding, so it runs once the cell gets a data context.
 * Bind binds the whole option to the accordion's StandardOption and lets the subclass add bindings
 * through BindCustom. It then applies the set once.
 */
using Foundation;
using System;
using UIKit;
using MvvmCross.Platforms.Ios.Views;
using MvvmCross.Platforms.Ios.Binding.Views;
using FenvaRex.Mobile.iOS.UILibrary.Accordion;
using FenvaRex.Mobile.iOS.Attributes;
using MvvmCross.Binding.BindingContext;
using cAccordionDelegate = FenvaRex.Mobile.iOS.UILibrary.Accordion.AccordionDelegate;
using FenvaRex.Mobile.iOS.Bindings;
using MvvmCross.Commands;
using FenvaRex.Mobile.Core.ViewModels.Orders;
using MvvmCross.Platforms.Ios.Binding;
using CoreGraphics;
using FenvaRex.Mobile.Core.Options;
using FenvaRex.Mobile.Core.ViewModels.Watchlist.Newsfeed;
using LocalyticsXamarin.iOS;
using FenvaRex.Mobile.Core.Options.Interfaces;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Transactions
{
    public abstract class TransactionOptionTableViewCellBase <TTransactionOption> :
        MvxTableViewCell where TTransactionOption : ISelectableTransactionOption
    {
        protected abstract CiAccordion AccordionView { get; }

        protected TransactionOptionTableViewCellBase (IntPtr handle) : base (handle)
        {
            // Bind reads the abstract AccordionView outlet, which is not connected yet during
            // construction, so it must be deferred.
            this.DelayBind (Bind);
        }

        protected virtual void BindCustom (MvxFluentBindingDescriptionSet <TransactionOptionTableViewCellBase <TTransactionOption>, TTransactionOption> set)
        { }

        void Bind ()
        {
            var set = this.CreateBindingSet <TransactionOptionTableViewCellBase <TTransactionOption>, TTransactionOption> ();

            // The empty path binds the data context object itself, not one of its properties.
            set.Bind (AccordionView).For (accordion => accordion.StandardOption)
                                    .To (option => option);

            // Subclass bindings must be added before Apply, or they are never activated.
            BindCustom (set);
            set.Apply ();
        }
    }
}

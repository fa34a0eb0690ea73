/*
 * Base class for quick-trade cells that handles the binding steps. RefreshBindings creates a
 * binding set against IQuickTradeMarketPO, lets the subclass add its bindings through Bind, and
 * then applies them. Each call builds a new set.
 */
using System;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Transactions.Interfaces;
using Foundation;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Binding.Views;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.QuickTrading
{
    public abstract class QuickTransactionTableViewCellBase : MvxTableViewCell, IQuickTransactionTableViewCell
    {
        protected QuickTransactionTableViewCellBase(IntPtr handle)
            : base(handle)
        {
        
        }
        
        protected abstract void Bind(MvxFluentBindingDescriptionSet<QuickTransactionTableViewCellBase, IQuickTradeMarketPO> set);

        public virtual void RefreshBindings()
        {
            var set = this.CreateBindingSet<QuickTransactionTableViewCellBase, IQuickTradeMarketPO>();
            Bind(set);
            set.Apply();
        }
    }
}

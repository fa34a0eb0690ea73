/*
 * Binding registered under "QuickTransactionState" for table view cells implementing
 * IQuickTransactionTableViewCell, taking a QuickTransactionState value from the view model. It
 * subscribes to no events, so values flow only from the source to the cell.
 */
using FenvaRex.Mobile.Core.Enums.QuickTrade;
using FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Transactions.Interfaces;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;

namespace FenvaRex.Mobile.iOS.Bindings
{
    public class RefreshQuickTradeCellLayoutBinding : MvxTargetBinding<IQuickTransactionTableViewCell, QuickTransactionState>
    {
        public RefreshQuickTradeCellLayoutBinding(IQuickTransactionTableViewCell target)
            : base(target)
        {
        }

        protected override void SetValue(QuickTransactionState value)
        {
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            // The factory is keyed on the interface type, so any cell class implementing it can
            // use this binding name.
            registry.RegisterFactory(new MvxCustomBindingFactory<IQuickTransactionTableViewCell>("QuickTransactionState", view => new RefreshQuickTradeCellLayoutBinding(view)));
        }
    }
}

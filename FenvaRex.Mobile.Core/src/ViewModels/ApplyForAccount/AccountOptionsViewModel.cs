/*
 * Exposes a collection of account option selectors and, on initialization, runs the prepare action
 * through its guarded execution. The constructor first registers this view model in that action's
 * execution context under the data context key.
 */
using FenvaRex.Mobile.Core.Actions.ApplyForAccount.Interfaces;
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.PresentationObjects.ApplyForAccount.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.ApplyForAccount.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;

namespace FenvaRex.Mobile.Core.ViewModels.ApplyForAccount
{
    [Title("AccountOptionsTitle")]
    public class AccountOptionsViewModel : ViewModelBase, IAccountOptionsViewModel
    {
        private readonly IPrepareAccountOptionsAction _prepareAccountOptionsAction;
        private readonly ICiObservableCollection<IAccountOptionSelectorPO> _accountOptions;

        public AccountOptionsViewModel(IPrepareAccountOptionsAction prepareAccountOptionsAction)
        {
            _prepareAccountOptionsAction = prepareAccountOptionsAction;
            // The options stay empty until _prepareAccountOptionsAction fills them on initialize.
            _accountOptions = new CiObservableCollection<IAccountOptionSelectorPO>();
            // The null-conditional skips registration when the action has no execution context.
            _prepareAccountOptionsAction.ExecutionContext?.Attach(ExecutionContextKeys.DataContext, this);
        }

        /// <summary>
        /// The guarded task is returned directly, so initialization finishes only when the prepare
        /// action does.
        /// </summary>
        protected override Task InitializeViewModel() => _prepareAccountOptionsAction.ExecuteGuarded();

        public ICiObservableCollection<IAccountOptionSelectorPO> AccountOptions => _accountOptions;
    }
}

/*
 * Sets the add-funds view model's Url to the result of the guarded create-add-funds-URL action,
 * then marks itself initialized. Because the flag is set only after the awaited URL arrives, a
 * failing call leaves Initialized false.
 */
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.MetaTrader.Interfaces;
using FenvaRex.Mobile.Core.Actions.SideMenuServiceActions.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.MetaTrader.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.MetaTrader
{
    public class InitializeAddFundsMetaTraderViewModelAction
        : GuardedDataContextAction<IAddFundsMetaTraderViewModel>,
          IInitializeAddFundsMetaTraderViewModelAction
    {
        private readonly ICreateAddFundsUrlAction _createAddFundsUrlAction;

        /// <summary>
        /// Only Execute sets this flag, and nothing here resets it, so once true it stays true for
        /// the life of the instance.
        /// </summary>
        private bool _initialized;

        public InitializeAddFundsMetaTraderViewModelAction(
            ICreateAddFundsUrlAction createAddFundsUrlAction)
        {
            _createAddFundsUrlAction = createAddFundsUrlAction;
        }

        public bool Initialized
        {
            get => _initialized;
            private set => _initialized = value;
        }

        /// <summary>
        /// The page opens the funding URL built for the signed-in user.
        /// </summary>
        protected override async Task Execute(CancellationToken cancellationToken = default)
        {
            // The cancellation token is passed through to the URL action.
            DataContext.Url = await _createAddFundsUrlAction.ExecuteGuarded(cancellationToken);
            Initialized = true;
        }
    }
}

/*
 * Empties the smart signals shown by the view model bound as data context, and then the signals
 * held by the injected pool, as one guarded action that takes no parameter.
 */
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.Actions.SmartSignals.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Domain.Pools.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.SmartSignals
{
    /// <summary>
    /// Clears the list on screen first, then the pool's stored signals.
    /// </summary>
    public class ClearSmartSignalsAction : GuardedDataContextAction<ISmartSignalsViewModel>, IClearSmartSignalsAction
    {
        private readonly ISmartSignalsPool _smartSignalsPool;

        public ClearSmartSignalsAction(ISmartSignalsPool smartSignalsPool)
        {
            _smartSignalsPool = smartSignalsPool;
        }

        protected override async Task Execute(System.Threading.CancellationToken cancellationToken = default)
        {
            DataContext.ClearSignals();
            // The view is cleared synchronously before this await, so if emptying the pool throws,
            // the list on screen stays empty while the pool still holds its signals.
            await _smartSignalsPool.EmptyPool();
        }
    }
}

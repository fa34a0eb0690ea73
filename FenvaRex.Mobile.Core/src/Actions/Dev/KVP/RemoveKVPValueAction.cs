/*
 * Clears a developer override of one interesting-item value by key, then reloads the repository
 * and has the spoofing view model rebuild its list; it follows the edit action's order but asks
 * nothing.
 */
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Dev.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Dev.KVP
{
    /// <summary>
    /// Drops the key's override, reloads the interesting items so the repository serves the
    /// server's value again, and rebuilds the spoofing list.
    /// </summary>
    public class RemoveKVPValueAction : GuardedDataContextAction<IKVPSpoofingViewModel, string>, IRemoveKVPValueAction
    {
        private readonly IInterestingItemsOverrideHandler _interestingItemsOverrideHandler;
        private readonly IInterestingItemsRepository _interestingItemsRepository;

        public RemoveKVPValueAction(IInterestingItemsOverrideHandler interestingItemsOverrideHandler, IInterestingItemsRepository interestingItemsRepository)
        {
            _interestingItemsOverrideHandler = interestingItemsOverrideHandler;
            _interestingItemsRepository = interestingItemsRepository;
        }

        protected override async Task Execute(string key, CancellationToken cancellationToken = default)
        {
            // Runs with no prompt or confirmation; the key comes straight from the caller.
            _interestingItemsOverrideHandler.RemoveOverride(key);
            // Awaited so the reload finishes before Load, which is called synchronously and so
            // runs only after it.
            await _interestingItemsRepository.LoadInterestingItems();
            DataContext.Load();
        }
    }
}

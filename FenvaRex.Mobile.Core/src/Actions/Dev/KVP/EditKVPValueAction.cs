/*
 * Lets a developer override one interesting-item value by key. A prompt shows the repository's
 * current value, the handler stores the reply as the override, the repository reloads, and the
 * spoofing view model rebuilds its list.
 */
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Dev.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Dev.KVP
{
    /// <summary>
    /// Asks for a new value of the key, saves it as the key's override, reloads the interesting
    /// items so the repository serves it, and rebuilds the spoofing list.
    /// </summary>
    public class EditKVPValueAction : GuardedDataContextAction<IKVPSpoofingViewModel, string>, IEditKVPValueAction
    {
        private readonly IInterestingItemsOverrideHandler _interestingItemsOverrideHandler;
        private readonly IInterestingItemsRepository _interestingItemsRepository;
        private readonly IDialogService _dialogService;

        public EditKVPValueAction(IInterestingItemsOverrideHandler interestingItemsOverrideHandler, IInterestingItemsRepository interestingItemsRepository, IDialogService dialogService)
        {
            _interestingItemsOverrideHandler = interestingItemsOverrideHandler;
            _interestingItemsRepository = interestingItemsRepository;
            _dialogService = dialogService;
        }

        protected override async Task Execute(string key, CancellationToken cancellationToken = default)
        {
            // The prompt is titled with the key and prefilled with the value the repository
            // currently returns for that key.
            var result = await _dialogService.ShowPrompt(PromptBuilder.Builder.AddTitle(key).AddPromptText(_interestingItemsRepository.GetItem(key)).Create());
            // Cancelling the prompt leaves the override, the repository and the list untouched.
            if (!result.Success)
            {
                return;
            }

            _interestingItemsOverrideHandler.SaveOverride(key, result.PromptText);
            // Awaited before Load, so the view model rebuilds only after the repository has
            // finished reloading.
            await _interestingItemsRepository.LoadInterestingItems();
            DataContext.Load();
        }
    }
}

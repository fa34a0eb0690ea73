/*
 * Builds a developer list of key/value entries: each key from the interesting-items repository
 * becomes one presentation object that carries the key's override value from the override handler
 * and whether an override exists. The edit and remove actions are passed to every entry and get
 * this view model as their data context. The list is filled once at construction and rebuilt
 * whenever Load is called.
 */
using System.Linq;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Actions.Dev.Interfaces;
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.PresentationObjects.Dev;
using FenvaRex.Mobile.Core.PresentationObjects.Dev.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.Dev
{
    [Title(TextId.KVPSpoofing)]
    public class KVPSpoofingViewModel : ViewModelBase, IKVPSpoofingViewModel
    {
        private readonly IInterestingItemsOverrideHandler _interestingItemsOverrideHandler;
        private readonly IInterestingItemsRepository _interestingItemsRepository;
        private readonly IEditKVPValueAction _editKVPValueAction;
        private readonly IRemoveKVPValueAction _removeKVPValueAction;

        public KVPSpoofingViewModel(IInterestingItemsOverrideHandler interestingItemsOverrideHandler,
                                    IInterestingItemsRepository interestingItemsRepository,
                                    IEditKVPValueAction editKVPValueAction,
                                    IRemoveKVPValueAction removeKVPValueAction)
        {
            _interestingItemsOverrideHandler = interestingItemsOverrideHandler;
            _interestingItemsRepository = interestingItemsRepository;
            _editKVPValueAction = editKVPValueAction;
            _removeKVPValueAction = removeKVPValueAction;
            // Attached before LoadKVPs runs, so the actions handed to each entry already carry
            // this view model; an action with no execution context gets nothing attached.
            _editKVPValueAction.ExecutionContext?.Attach(ExecutionContextKeys.DataContext, this);
            _removeKVPValueAction.ExecutionContext?.Attach(ExecutionContextKeys.DataContext, this);
            LoadKVPs();
        }

        /// <summary>
        /// Public entry point that rebuilds the whole list from every stored interesting item.
        /// </summary>
        public void Load()
        {
            LoadKVPs();
        }

        public ICiObservableCollection<IKVPSpoofingPO> KVPSpoofingPOs { get; } = new CiObservableCollection<IKVPSpoofingPO>();

        private void LoadKVPs()
        {
            // Cleared first so that calling Load again rebuilds the list rather than appending to
            // it.
            KVPSpoofingPOs.Clear();

            // The overrides are fetched once for the whole rebuild, not once per key.
            var overrides = _interestingItemsOverrideHandler.GetOverrides();
            // Iterates over a copied list, so the keys can change during the loop without
            // breaking enumeration.
            foreach (var key in _interestingItemsRepository.GetKeys().ToList())
            {
                // The value and the flag are worked out separately, so an override stored as null
                // still counts as present. For example, key "a" with override "x" gives ("a", "x",
                // true), and key "b" with no override gives ("b", null, false).
                KVPSpoofingPOs.Add(new KVPSpoofingPO(key, overrides.TryGetValue(key, out var value) ? value : null, overrides.ContainsKey(key), _editKVPValueAction, _removeKVPValueAction));
            }
        }
   }
}

using SOLRIRO.FenvaRex.Endpoints.Messages.DTO;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Storages.Interfaces;

namespace FenvaRex.Mobile.Core.Storage.Local
{
    /// <summary>
    /// Message translations keyed by account operator id; each operator has its own list.
    /// </summary>
    public class InterestingItemsLocalStorage : IInterestingItemsLocalStorage
    {
        private readonly Dictionary<int, IList<ApiClientApplicationMessageTranslationDTO>>
            _accountOperatorToInterestingItemsDictionary = new Dictionary<int, IList<ApiClientApplicationMessageTranslationDTO>>();

        /// <summary>
        /// Updating an operator that is already present replaces its list as a whole.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddOrUpdate(int accountOperatorId, IList<ApiClientApplicationMessageTranslationDTO> items)
        {
            _accountOperatorToInterestingItemsDictionary[accountOperatorId] = items;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear()
        {
            _accountOperatorToInterestingItemsDictionary.Clear();
            _currentItems = null;
            _currentAccountOperatorId = null;
        }

        private IList<ApiClientApplicationMessageTranslationDTO> _currentItems;
        private int? _currentAccountOperatorId;

        /// <summary>
        /// True once items were set for the current account operator (or set before any operator).
        /// </summary>
        public bool AreInterestingItemsLoaded => _currentItems != null;

        /// <summary>
        /// The current operator's items; empty before any were set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<ApiClientApplicationMessageTranslationDTO> GetInterestingItems() =>
            _currentItems ?? new List<ApiClientApplicationMessageTranslationDTO>();

        /// <summary>
        /// The items become the current ones, and are kept for the current operator when one is
        /// known.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetInterestingItems(IList<ApiClientApplicationMessageTranslationDTO> items)
        {
            _currentItems = items;
            if (_currentAccountOperatorId.HasValue && items != null)
            {
                AddOrUpdate(_currentAccountOperatorId.Value, items);
            }
        }

        /// <summary>
        /// Items set just before belong to this operator; switching to an operator seen before
        /// brings its items back, to one never seen leaves none loaded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetAccountOperatorId(int accountOperatorId)
        {
            if (_currentAccountOperatorId == null || _currentAccountOperatorId == accountOperatorId)
            {
                if (_currentItems != null)
                {
                    AddOrUpdate(accountOperatorId, _currentItems);
                }
            }
            else
            {
                _currentItems = _accountOperatorToInterestingItemsDictionary.TryGetValue(accountOperatorId, out var items)
                    ? items
                    : null;
            }

            _currentAccountOperatorId = accountOperatorId;
        }
    }
}

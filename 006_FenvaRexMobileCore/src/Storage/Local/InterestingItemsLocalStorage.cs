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
        }
    }
}

using System.Collections.Generic;
using SOLRIRO.FenvaRex.Endpoints.Messages.DTO;

namespace FenvaRex.Domain.Adapter.Storages.Interfaces
{
    /// <summary>
    /// Keeps the interesting items of one account operator on the device between runs.
    /// </summary>
    public interface IInterestingItemsLocalStorage
    {
        bool AreInterestingItemsLoaded { get; }
        IList<ApiClientApplicationMessageTranslationDTO> GetInterestingItems();
        void SetInterestingItems(IList<ApiClientApplicationMessageTranslationDTO> items);
        void SetAccountOperatorId(int accountOperatorId);
        void Clear();
    }
}

using System.Collections.Generic;
using FenvaRex.Mobile.Core.Enums.ClientFinancialOverview;
using SOLRIRO.Shared.Abstractions.Storage;

namespace SOLRIRO.ClientFinancialOverview.Application.Storage
{
    /// <summary>
    /// Keeps each overview's value order in the app's settings storage; an overview never ordered has an empty order.
    /// </summary>
    public class CFOStorage : ICFOStorage
    {
        private readonly IStorage _storage;

        public CFOStorage(IStorage storage)
        {
            _storage = storage;
        }

        public List<ClientFinancialOverviewValueLabels> GetOrder(ClientFinancialOverviewType clientFinancialOverviewType) =>
            _storage.GetValueOrDefault($"CFOOrder{clientFinancialOverviewType}", new List<ClientFinancialOverviewValueLabels>());

        public void SaveOrder(List<ClientFinancialOverviewValueLabels> order, ClientFinancialOverviewType clientFinancialOverviewType) =>
            _storage.AddOrUpdateValue($"CFOOrder{clientFinancialOverviewType}", order);
    }
}

using System.Collections.Generic;
using FenvaRex.Mobile.Core.Enums.ClientFinancialOverview;

namespace SOLRIRO.ClientFinancialOverview.Application.Storage
{
    /// <summary>
    /// Keeps the order of the values of each client financial overview.
    /// </summary>
    public interface ICFOStorage
    {
        List<ClientFinancialOverviewValueLabels> GetOrder(ClientFinancialOverviewType clientFinancialOverviewType);

        void SaveOrder(List<ClientFinancialOverviewValueLabels> order, ClientFinancialOverviewType clientFinancialOverviewType);
    }
}

using System.Runtime.CompilerServices;
using SOLRIRO.FenvaRex.CommonUtil.CommonUtil;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO;
using SOLRIRO.FenvaRex.ExceptionHandling.Special;
using SOLRIRO.FenvaRex.Services.Dralelia.Factories.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData;
using SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Factories
{
    /// <summary>
    /// Factory for creating LS Table Subscription Data objects based on DataTable objects.
    /// </summary>
    public class TradeMarginChangesLsTableSubscriptionDataFactory : ITradeMarginChangesLsTableSubscriptionDataFactory
    {
        /// <summary>
        /// Constructor
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradeMarginChangesLsTableSubscriptionDataFactory()
        {
        }
    }
}

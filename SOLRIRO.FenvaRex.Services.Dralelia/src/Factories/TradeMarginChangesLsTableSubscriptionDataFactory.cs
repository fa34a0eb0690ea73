using System.Runtime.CompilerServices;
using System;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Listeners;
using SOLRIRO.FenvaRex.Services.Dralelia.Utilities;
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

        /// <summary>
        /// The table for one client account, with a listener (and its own updates processor) that
        /// hands each update to the action.
        /// </summary>
        public ITradeMarginChangesLsTableSubscriptionData Create(int clientAccountId, Action<TradeMarginDTO> updateReceivedAction)
        {
            return new TradeMarginChangesLsTableSubscriptionData(clientAccountId)
            {
                UpdatesListener = new TradeMarginListener(updateReceivedAction, null, new UpdatesProcessor())
            };
        }
    }
}

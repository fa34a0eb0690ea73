using System.Runtime.CompilerServices;
using System;
using SOLRIRO.FenvaRex.Services.Dralelia.Listeners;
using SOLRIRO.FenvaRex.Services.Dralelia.Utilities;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Factories.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData;
using SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Factories
{
    /// <summary>
    /// Factory for creating LS Table Subscription Data objects based on DataTable objects.
    /// </summary>
    public class OrdersSimulatedV2LsTableSubscriptionDataFactory : IOrdersSimulatedV2LsTableSubscriptionDataFactory
    {
        /// <summary>
        /// Constructor
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OrdersSimulatedV2LsTableSubscriptionDataFactory()
        {
        }

        /// <summary>
        /// The table for one client account, with a listener (and its own updates processor) that
        /// hands each update to the action.
        /// </summary>
        public IOrdersSimulatedV2LsTableSubscriptionData Create(int clientAccountId, Action<OrderSimulatedV2DTO> updateReceivedAction)
        {
            return new OrdersSimulatedV2LsTableSubscriptionData(clientAccountId)
            {
                UpdatesListener = new OrdersSimulatedV2Listener(updateReceivedAction, null, new UpdatesProcessor())
            };
        }
    }
}

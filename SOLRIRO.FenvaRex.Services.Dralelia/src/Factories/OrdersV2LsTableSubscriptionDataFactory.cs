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
    public class OrdersV2LsTableSubscriptionDataFactory : IOrdersV2LsTableSubscriptionDataFactory
    {
        /// <summary>
        /// Constructor
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OrdersV2LsTableSubscriptionDataFactory()
        {
        }

        /// <summary>
        /// The table for one client account, with a listener (and its own updates processor) that
        /// hands each update to the action.
        /// </summary>
        public IOrdersV2LsTableSubscriptionData Create(int clientAccountId, Action<OrderV2DTO> updateReceivedAction)
        {
            return new OrdersV2LsTableSubscriptionData(clientAccountId)
            {
                UpdatesListener = new OrdersV2Listener(updateReceivedAction, null, new UpdatesProcessor())
            };
        }
    }
}

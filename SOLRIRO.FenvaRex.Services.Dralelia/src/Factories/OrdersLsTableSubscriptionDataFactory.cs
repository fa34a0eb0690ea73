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
    public class OrdersLsTableSubscriptionDataFactory : IOrdersLsTableSubscriptionDataFactory
    {
        /// <summary>
        /// Constructor
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OrdersLsTableSubscriptionDataFactory()
        {
        }

        /// <summary>
        /// The table for one client account, with a listener (and its own updates processor) that
        /// hands each update to the action.
        /// </summary>
        public IOrdersLsTableSubscriptionData Create(int clientAccountId, Action<OrderDTO> updateReceivedAction)
        {
            return new OrdersLsTableSubscriptionData(clientAccountId)
            {
                UpdatesListener = new OrdersListener(updateReceivedAction, null, new UpdatesProcessor())
            };
        }
    }
}

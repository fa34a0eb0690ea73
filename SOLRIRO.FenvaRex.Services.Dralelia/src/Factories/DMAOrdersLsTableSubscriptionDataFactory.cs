using System.Runtime.CompilerServices;
using System;
using SOLRIRO.FenvaRex.Endpoints.DMA.Enums;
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
    public class DMAOrdersLsTableSubscriptionDataFactory : IDMAOrdersLsTableSubscriptionDataFactory
    {
        /// <summary>
        /// Constructor
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DMAOrdersLsTableSubscriptionDataFactory()
        {
        }

        /// <summary>
        /// The table for one client account, with a listener (and its own updates processor) that
        /// hands each update to the action.
        /// </summary>
        public IDmaOrdersLsTableSubscriptionData Create(int clientAccountId, Action<DMAOrderDTO> updateReceivedAction)
        {
            return new DmaOrdersLsTableSubscriptionData(clientAccountId)
            {
                UpdatesListener = new DmaOrdersListener(updateReceivedAction, null, new UpdatesProcessor())
            };
        }
    }
}

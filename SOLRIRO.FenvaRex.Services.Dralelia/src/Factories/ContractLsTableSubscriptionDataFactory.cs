using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO;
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
    [ExcludeFromCodeCoverage]
    public class ContractLsTableSubscriptionDataFactory : IContractLsTableSubscriptionDataFactory
    {
        /// <summary>
        /// Constructor
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ContractLsTableSubscriptionDataFactory()
        {
        }

        /// <summary>
        /// The table for one client account, with a listener (and its own updates processor) that
        /// hands each update to the action.
        /// </summary>
        public IContractLsTableSubscriptionData Create(int clientAccountId, Action<ContractDTO> updateReceivedAction)
        {
            return new ContractLsTableSubscriptionData(clientAccountId)
            {
                UpdatesListener = new ContractListener(updateReceivedAction, null, new UpdatesProcessor())
            };
        }
    }
}

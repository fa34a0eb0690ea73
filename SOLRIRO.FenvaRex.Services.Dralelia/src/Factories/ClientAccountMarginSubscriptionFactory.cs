using System;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Factories.Interfaces;

using SOLRIRO.FenvaRex.Services.Dralelia.Subscriptions.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.Subscriptions;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Factories
{
    /// <summary>
    /// Factory for creation instance of <see cref="IClientAccountMarginSubscription"/>
    /// </summary>
    public class ClientAccountMarginSubscriptionFactory : IClientAccountMarginSubscriptionFactory
    {
        /// <summary>
        /// Create new instance of <see cref="IClientAccountMarginSubscription"/>
        /// </summary>
        /// <param name="clientAccountId">Id of client account</param>
        /// <param name="updateReceivedAction">Action that will be executed, when new data arrived</param>
        /// <returns>Instance of <see cref="IClientAccountMarginSubscription"/></returns>
        public IClientAccountMarginSubscription Create(int clientAccountId, Action<ClientAccountMarginDTO> updateReceivedAction)
        {
            // Always uses the default listener, and UseNewAccountRestructureLogic is left false,
            // so the group stays "CLIENTACCOUNTMARGIN" until a caller sets the flag.
            return new ClientAccountMarginSubscription(clientAccountId, updateReceivedAction);
        }
    }
}

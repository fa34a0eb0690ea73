using System;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Factories.Interfaces;

using SOLRIRO.FenvaRex.Services.Dralelia.Subscriptions.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.Subscriptions;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Factories
{
    /// <summary>
    /// Factory for creation instance of <see cref="IPriceAlertsSubscription"/>
    /// </summary>
    public class PriceAlertsSubscriptionFactory : IPriceAlertsSubscriptionFactory
    {
        /// <summary>
        /// Create new instance of <see cref="IPriceAlertsSubscription"/>
        /// </summary>
        /// <param name="clientAccountId">Id of client account</param>
        /// <param name="updateReceivedAction">Action that will be executed, when new data arrived</param>
        /// <returns>Instance of <see cref="IPriceAlertsSubscription"/></returns>
        public IPriceAlertsSubscription Create(int clientAccountId, Action<PriceAlertDTO> updateReceivedAction)
        {
            // The flag starts false, so the group is "PRICEALERTS" until
            // UseNewAccountRestructureLogic is set.
            return new PriceAlertsSubscription(clientAccountId, updateReceivedAction);
        }
    }
}

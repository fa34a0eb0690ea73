/*
 * Builds the smart signals subscription from a callback alone; unlike the account and price
 * factories it takes no id, because that subscription's group name is fixed.
 */
using System;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Factories.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.Subscriptions;
using SOLRIRO.FenvaRex.Services.Dralelia.Subscriptions.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Factories
{
    /// <summary>
    /// Factory for creation instance of <see cref="ISmartSignalsSubscription"/>
    /// </summary>
    public class SmartSignalsSubscriptionFactory : ISmartSignalsSubscriptionFactory
    {
        public ISmartSignalsSubscription Create(Action<SignalStateTransitionDraleliaDTO> updateReceivedAction)
        {
            // The listener argument is left out, so a default SmartSignalsListener wraps the
            // callback.
            return new SmartSignalsSubscription(updateReceivedAction);
        }
    }
}

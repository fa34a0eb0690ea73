/*
 * A factory contract that builds subscription data from a single callback, which receives each
 * typed DTO update.
 */
using System;
using SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Factories.Interfaces
{
    public interface ILsTableSubscriptionDataFactory<out TSubscription, out TDTO>
        where TSubscription : ILsTableSubscriptionData
    {
        TSubscription Create(Action<TDTO> updateReceivedAction);
    }
}

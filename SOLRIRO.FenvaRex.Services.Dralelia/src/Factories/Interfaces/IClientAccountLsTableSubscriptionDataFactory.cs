/*
 * A factory contract that builds subscription data bound to one client account, with a callback
 * for each typed DTO. Both type parameters are covariant.
 */
using System;
using SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Factories.Interfaces
{
    public interface IClientAccountLsTableSubscriptionDataFactory<out TLsTableSubscriptionData, out TDTO>
        where TLsTableSubscriptionData : IClientAccountLsTableSubscriptionData
    {
        TLsTableSubscriptionData Create(int clientAccountId, Action<TDTO> updateReceivedAction);
    }
}

/*
 * A subscription manager for client account margin, adding no members of its own.
 */
using FenvaRex.Domain.Interfaces.SubscriptionsManagers.Base;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Interfaces.SubscriptionsManagers
{
    public interface IClientAccountMarginSubscriptionManager : ISubscriptionManager<IMargin>
    {
    }
}

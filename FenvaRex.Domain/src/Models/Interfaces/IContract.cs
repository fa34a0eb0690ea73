/*
 * Describes a contract by id, type and NIGO flag; through the two inherited interfaces it can be
 * subscribed to for ContractChange updates and compared for equivalence with another IContract.
 */
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Interfaces;
using FenvaRex.Domain.Models.Subscriptions.Base;

namespace FenvaRex.Domain.Models.Interfaces
{

    public interface IContract : ISubscription<IContract, ContractChange>, ISubscriptionEquivalentComparer<IContract>
    {
        int ContractId { get; }

        bool IsNIGO { get; }

        int ContractType { get; }
    }
}

/*
 * Registers change callbacks under an entity ID and observer ID pair, removes them by that same
 * pair, and inherits Clean.
 */
using System;

namespace FenvaRex.Domain.Interfaces.Observers
{
    public interface IChangesObserver<TModel> : ICleanableObserver
    {
        Guid SubscribeFor(int entityId, Guid changesObserverId, Action<TModel> onChanged);

        void RemoveSubscriptionFor(int entityId, Guid changesObserverId);
    }
}

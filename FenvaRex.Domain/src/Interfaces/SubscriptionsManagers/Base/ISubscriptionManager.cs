/*
 * Subscribes and unsubscribes entities; because TEntity is contravariant, a manager for a base
 * type also accepts derived types.
 */
namespace FenvaRex.Domain.Interfaces.SubscriptionsManagers.Base
{
    public interface ISubscriptionManager<in TEntity>
    {
        void Subscribe(TEntity entity);

        void Unsubscribe(TEntity entity);
    }
}

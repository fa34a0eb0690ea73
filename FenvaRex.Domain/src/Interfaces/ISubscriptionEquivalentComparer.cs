/*
 * Lets an implementer say whether a given entity counts as subscription-equivalent.
 */
namespace FenvaRex.Domain.Interfaces
{
    public interface ISubscriptionEquivalentComparer<T>
    {
        bool IsSubscriptionEquivalent(T entity);
    }
}

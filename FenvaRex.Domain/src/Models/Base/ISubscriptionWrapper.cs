/*
 * Joins a subscription to an entity's origin-aware changes with a ValueChanged event of a separate
 * wrapped change type, and keeps the last wrapped value in LastValue.
 */
using FenvaRex.Domain.Interfaces.ChangesNotifications;
using FenvaRex.Domain.Models.Subscriptions.Base;
using System;

namespace FenvaRex.Domain.Models.Base
{
    public interface ISubscriptionWrapper<TEntity, TChange, TWrappedChange> :
        ISubscription<TEntity, TChange>,
        IValueChangedRiser<TChange>
        where TChange : IOriginAware
    {
        event EventHandler<TWrappedChange> ValueChanged;
        TWrappedChange LastValue { get; }
    }
}

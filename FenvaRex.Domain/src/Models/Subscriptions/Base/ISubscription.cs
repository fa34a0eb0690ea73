namespace FenvaRex.Domain.Models.Subscriptions.Base
{
    using System;
    using System.Runtime.CompilerServices;

    using Domain.Interfaces.ChangesNotifications;
    using Domain.Interfaces.SubscriptionsManagers.Base;

    /// <summary>
    /// Generic subscription
    /// </summary>
    /// <typeparam name="T">Subscription type</typeparam>
    /// <typeparam name="TChange">Subscription type notification</typeparam>
    public interface ISubscription<T, TChange> : IValueChangedRiser<TChange>
        where TChange : IOriginAware
    {
        /// <summary>
        /// Raised for each change; the same change is then available as LastValue.
        /// </summary>
        event EventHandler<TChange> ValueChanged;

        /// <summary>
        /// Most recent change received, which lets late subscribers read the current state without
        /// waiting.
        /// </summary>
        TChange LastValue { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Gets the subscription manager.
        /// </summary>
        ISubscriptionManager<T> SubscriptionManager { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}

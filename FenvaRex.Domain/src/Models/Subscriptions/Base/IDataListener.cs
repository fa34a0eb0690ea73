namespace FenvaRex.Domain.Models.Subscriptions.Base
{
    using System;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Subscription listener which provide a way to handle note changes and get appropriate data
    /// </summary>
    public interface IDataListener<T>
    {
        /// <summary>
        /// Subscribes to the changes.
        /// </summary>
        /// <param name="onDataChanged">The on data changed.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ListenForChanges(
            Action<T> onDataChanged);
        
        /// <summary>
        /// Unsubscribes the changes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void StopListening();
    }

}

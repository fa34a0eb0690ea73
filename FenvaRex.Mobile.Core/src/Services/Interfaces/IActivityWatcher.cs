/*
 * Watches for inactivity between StartWatching and StopWatching, and exposes inactive time two
 * ways: an event that carries a TimeSpan and a read-only TimeSpan property.
 */
using System;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    public interface IActivityWatcher
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void StartWatching();

        [MethodImpl(MethodImplOptions.NoInlining)]
        void StopWatching();

        event EventHandler<TimeSpan> InactiveTimeElapsed;

        TimeSpan InactiveFor { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}

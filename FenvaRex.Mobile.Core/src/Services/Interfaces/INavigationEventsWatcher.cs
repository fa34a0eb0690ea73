/*
 * Two void calls, Subscribe and Unsubscribe, which callers pair to start and stop watching
 * navigation events.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    public interface INavigationEventsWatcher
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void Subscribe();

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Unsubscribe();
    }
}

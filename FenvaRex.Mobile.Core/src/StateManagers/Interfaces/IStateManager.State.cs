/*
 * Adds a GetValue overload that takes a typed state; TState is contravariant and TValue stays
 * covariant.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.StateManagers.Interfaces
{
    public interface IStateManager<out TValue, in TState> : IStateManager<TValue>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        TValue GetValue(TState state, object parameter);
    }
}

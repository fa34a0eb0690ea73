/*
 * Narrows IStateManager so that GetValue returns TValue. Because new only hides the base method,
 * implementers must provide both versions.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.StateManagers.Interfaces
{
    public interface IStateManager<out TValue> : IStateManager
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        new TValue GetValue(object obj, object parameter);
    }
}

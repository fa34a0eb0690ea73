/*
 * Base contract that maps an object and a parameter to an untyped value.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.StateManagers.Interfaces
{
    public interface IStateManager
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        object GetValue(object obj, object parameter);
    }
}

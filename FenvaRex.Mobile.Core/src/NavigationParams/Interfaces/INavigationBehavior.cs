/*
 * Exposes navigation data of a reference type chosen by the caller through a single read-only
 * getter.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.NavigationParams.Interfaces
{
    public interface INavigationBehavior<T> where T : class
    {
        T NavigationInfo { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}

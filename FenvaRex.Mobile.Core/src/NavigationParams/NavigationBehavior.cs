/*
 * Generic holder that passes one piece of navigation info of any reference type to a target; the
 * value is stored without a null check and returned unchanged by NavigationInfo.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Shared.Libs.ExtensionMethods;

namespace FenvaRex.Mobile.Core.NavigationParams
{
    public class NavigationBehavior<T> : INavigationBehavior<T> where T : class
    {
        private readonly T _navigationInfo;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NavigationBehavior(T navigationInfo) => _navigationInfo = navigationInfo;

        public T NavigationInfo { [MethodImpl(MethodImplOptions.NoInlining)] get => _navigationInfo; }
    }
}

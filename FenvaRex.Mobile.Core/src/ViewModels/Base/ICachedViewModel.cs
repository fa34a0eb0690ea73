/*
 * A cached view model that has two callbacks around leaving the cache, OnUncache and
 * RemovedFromCache.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.ViewModels.Base
{
    public interface ICachedViewModel : IViewModelBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnUncache();
        [MethodImpl(MethodImplOptions.NoInlining)]
        void RemovedFromCache();
    }
}

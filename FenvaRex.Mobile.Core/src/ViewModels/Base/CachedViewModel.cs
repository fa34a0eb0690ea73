/*
 * Two abstract base view models, one with and one without a navigation parameter, give cached view
 * models empty virtual OnUncache and RemovedFromCache hooks for subclasses to override, each
 * marked NoInlining.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.ViewModels.Base
{
    public abstract class CachedViewModel : ViewModelBase, ICachedViewModel
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void OnUncache() { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void RemovedFromCache() { }
    }

    public abstract class CachedViewModel<TParameter> : ViewModelBase<TParameter>, ICachedViewModel
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void OnUncache() { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void RemovedFromCache() { }
    }
}

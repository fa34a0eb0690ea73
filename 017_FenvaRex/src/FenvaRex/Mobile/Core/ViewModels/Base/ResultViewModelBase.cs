using MvvmCross.ViewModels;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.ViewModels.Base
{
    public abstract class ResultViewModelBase<TParameter, TResult>
        : ViewModelBase<TParameter>, IResultViewModelBase<TParameter, TResult>
    {
        private TaskCompletionSource<object> _closeCompletionSource;
        /// <summary>
        /// The setter ignores the value, so the backing field is never assigned.
        /// </summary>
        public TaskCompletionSource<object> CloseCompletionSource
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {  }
        }

        /// <summary>
        /// Replaces the base teardown with an empty body.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ViewDestroy(bool viewFinishing = true)
        {  }
    }
}

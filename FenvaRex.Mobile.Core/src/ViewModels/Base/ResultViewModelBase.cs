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
        /// Set by the navigation service; callers awaiting the result wait on it.
        /// </summary>
        public TaskCompletionSource<object> CloseCompletionSource
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _closeCompletionSource = value;
            }
        }

        /// <summary>
        /// A view going away before a result cancels the source callers await.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ViewDestroy(bool viewFinishing = true)
        {
            if (viewFinishing && _closeCompletionSource is { Task.IsCompleted: false })
            {
                _closeCompletionSource.TrySetCanceled();
            }

            base.ViewDestroy(viewFinishing);
        }
    }
}

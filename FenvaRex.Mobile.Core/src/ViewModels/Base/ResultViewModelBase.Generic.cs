/*
 * Base for view models that hand a result back through MvvmCross result navigation; the completion
 * source is assigned from outside and cancelled if the view is destroyed before it completes.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.ViewModels.Base
{
    public abstract class ResultViewModelBase<TResult> : ViewModelBase, IMvxViewModelResult<TResult>
    {
        private TaskCompletionSource<object> _closeCompletionSource;

        public TaskCompletionSource<object> CloseCompletionSource
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _closeCompletionSource = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ViewDestroy(bool viewFinishing = true)
        {
            // Matches only a non-null source whose task is still pending; TrySetCanceled then
            // cancels it without throwing if it has completed meanwhile.
            if (viewFinishing && _closeCompletionSource is { Task.IsCompleted: false })
            {
                _closeCompletionSource.TrySetCanceled();
            }

            base.ViewDestroy(viewFinishing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ResultViewModelBase()
        {
        }
    }
}

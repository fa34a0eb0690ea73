using System.Threading;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Actions.Base
{
    public abstract partial class GuardedResultAction<TParameter, TResult>
    {
        /// <summary>
        /// The run of an action whose Execute hands it on; without an override it gives no result.
        /// </summary>
        protected virtual Task<TResult> ExecuteInternal(TParameter parameter, CancellationToken cancellationToken = default) =>
            Task.FromResult(default(TResult));
    }
}

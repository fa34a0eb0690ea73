using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Actions.Base
{
    public abstract partial class GuardedResultAction<TParameter, TResult>
    {
        /// <summary>
        /// The work of an action that puts it here; its Execute runs it inside the guard.
        /// </summary>
        protected virtual Task<TResult> GuardedActionCoreAsync(TParameter parameter) =>
            ExecuteInternal(parameter);
    }
}

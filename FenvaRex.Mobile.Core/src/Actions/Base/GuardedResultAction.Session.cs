using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Actions.Base
{
    public abstract partial class GuardedResultAction<TParameter, TResult>
    {
        /// <summary>
        /// One attempt of the action's work; an action that retries overrides both steps.
        /// </summary>
        protected virtual Task<TResult> ExecuteActionAsync(TParameter parameter) => Execute(parameter);

        /// <summary>
        /// The attempt again once the trading session has been renewed when it has elapsed; by default one attempt.
        /// </summary>
        protected virtual Task<TResult> ExecuteActionAndRetryIfSessionElapsedAsync(TParameter parameter) => ExecuteActionAsync(parameter);

        /// <summary>
        /// The action's work under the name some actions give it; by default the action's Execute.
        /// </summary>
        protected virtual Task<TResult> PerformAction(TParameter parameter) => Execute(parameter);

        /// <summary>
        /// The action's work with its cancellation, under the name some actions give it; by default the action's Execute.
        /// </summary>
        protected virtual Task<TResult> ApplyAsync(TParameter parameter, System.Threading.CancellationToken cancellationToken) => Execute(parameter, cancellationToken);
    }
}

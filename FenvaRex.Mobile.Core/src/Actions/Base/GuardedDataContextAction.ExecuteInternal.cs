using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Charts.Exceptions;

namespace FenvaRex.Mobile.Core.Actions.Base
{
    public abstract partial class GuardedDataContextAction<TDataContext>
    {
        /// <summary>
        /// Runs the hook the action overrides (ExecuteInternal or ExecuteAction) unless it overrides Execute itself.
        /// </summary>
        protected override async Task Execute(CancellationToken cancellationToken = default)
        {
            await ExecuteInternal();
            await ExecuteAction();
            await DoWithDataContext(cancellationToken);
        }

        protected virtual Task ExecuteInternal() => Task.CompletedTask;

        /// <summary>
        /// The action's work on its data context, for the actions that override it.
        /// </summary>
        protected virtual Task DoWithDataContext(CancellationToken cancellationToken) => Task.CompletedTask;

        /// <summary>
        /// The error an action on no data context fails with; null when one is attached.
        /// </summary>
        protected Task<ErrorCodeException> ValidateBeforeGuardPassedInternalAsync() =>
            Task.FromResult(DataContext == null ? new ErrorCodeException(ErrorCodeException.NoDataContext) : null);
    }
}

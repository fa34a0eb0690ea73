/*
 * Result-returning counterparts of the data-context actions. Both classes watch attachments to the
 * execution context, and when one arrives under the DataContext key with a TDataContext value,
 * they store it in DataContext and call OnDataContextAttached before passing the event to the base
 * class. The class that takes a parameter also routes Execute to ExecuteInternal with both the
 * parameter and the token.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Base
{
    public abstract class GuardedDataContextResultAction<TDataContext, TResult> : GuardedResultAction<TResult>, IGuardedDataContextResultAction<TDataContext, TResult>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnAttachedOnExecutionContext(IExecutionContext sender, Core.ExecutionContextInfrastructure.AttachedOnExecutionContextEventArgs e)
        {
            // A value of another type or null fails the pattern test, so DataContext keeps
            // whatever it held before.
            if (e.Key == Core.ExecutionContextInfrastructure.ExecutionContextKeys.DataContext && e.Value is TDataContext dataContext)
            {
                DataContext = dataContext;
                OnDataContextAttached(DataContext);
            }

            // Base handling runs for every attachment, whether or not it carried a data context.
            base.OnAttachedOnExecutionContext(sender, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnDataContextAttached(TDataContext dataContext)
        {
        }

        public TDataContext DataContext { get; private set; }
    }

    public abstract class GuardedDataContextResultAction<TDataContext, TParameter, TResult> : GuardedResultAction<TParameter, TResult>, IGuardedDataContextResultAction<TDataContext, TParameter, TResult>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnAttachedOnExecutionContext(IExecutionContext sender, Core.ExecutionContextInfrastructure.AttachedOnExecutionContextEventArgs e)
        {
            if (e.Key == Core.ExecutionContextInfrastructure.ExecutionContextKeys.DataContext && e.Value is TDataContext dataContext)
            {
                DataContext = dataContext;
                // A later matching attachment overwrites the stored context and fires the hook
                // again.
                OnDataContextAttached(DataContext);
            }

            base.OnAttachedOnExecutionContext(sender, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnDataContextAttached(TDataContext dataContext)
        {

        }

        /// <summary>
        /// Stays default until the first matching attachment, so code that runs before then sees
        /// the default.
        /// </summary>
        public TDataContext DataContext { get; private set; }

        /// <summary>
        /// Runs ExecuteInternal unless the action overrides Execute itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override Task<TResult> Execute(TParameter parameter, CancellationToken cancellationToken = default) =>
            ExecuteInternal(parameter, cancellationToken);
    }
}

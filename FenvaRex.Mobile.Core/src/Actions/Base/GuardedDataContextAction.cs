/*
 * Two base classes, one parameterless and one taking a parameter, take their data context from the
 * execution context they are attached to. When an attachment arrives under the DataContext key
 * with a value of the expected type, they store it in DataContext and call the
 * OnDataContextAttached hook, then pass the event to the base class. The parameterized class
 * routes Execute to ExecuteAction, which by default calls GuardedInvokeAsync, so subclasses may
 * override at either level.
 */
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Base
{
    public abstract partial class GuardedDataContextAction<TDataContext> : GuardedAction , IGuardedDataContextAction<TDataContext>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnAttachedOnExecutionContext(IExecutionContext sender, Core.ExecutionContextInfrastructure.AttachedOnExecutionContextEventArgs e)
        {
            // Attachments under other keys, or with a value of another type or null, fail this
            // test and leave DataContext unchanged.
            if (e.Key == Core.ExecutionContextInfrastructure.ExecutionContextKeys.DataContext && e.Value is TDataContext dataContext)
            {
                DataContext = dataContext;
                // The hook runs after the property is set, so an override can read either its
                // argument or DataContext.
                OnDataContextAttached(DataContext);
            }

            // Runs for every attachment, matched or not, so the base handling is never skipped.
            base.OnAttachedOnExecutionContext(sender, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnDataContextAttached(TDataContext dataContext)
        {
        }

        /// <summary>
        /// Holds its default until a matching attachment arrives; the private setter means only
        /// OnAttachedOnExecutionContext assigns it, and a later match replaces it.
        /// </summary>
        public TDataContext DataContext { get; private set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual Task ExecuteAction() => Task.CompletedTask;

        /// <summary>
        /// The action's work on its data context, for the actions whose Execute hands over to it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual Task PerformAction() => Task.CompletedTask;
    }

    public abstract class GuardedDataContextAction<TDataContext, TParameter> : GuardedAction<TParameter>, IGuardedDataContextAction<TDataContext, TParameter>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnAttachedOnExecutionContext(IExecutionContext sender, Core.ExecutionContextInfrastructure.AttachedOnExecutionContextEventArgs e)
        {
            if (e.Key == Core.ExecutionContextInfrastructure.ExecutionContextKeys.DataContext && e.Value is TDataContext dataContext)
            {
                DataContext = dataContext;
                OnDataContextAttached(DataContext);
            }

            base.OnAttachedOnExecutionContext(sender, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnDataContextAttached(TDataContext dataContext)
        {
        }

        public TDataContext DataContext { get; private set; }

        /// <summary>
        /// Runs ExecuteAction unless the action overrides Execute itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override Task Execute(TParameter parameter, CancellationToken cancellationToken = default) =>
            ExecuteAction(parameter);

        /// <summary>
        /// Receives only the parameter, since the cancellation token stops at Execute. An action
        /// that overrides neither this nor GuardedInvokeAsync completes without doing anything.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual Task ExecuteAction(TParameter parameter) => GuardedInvokeAsync(parameter);

        /// <summary>
        /// The action's work on its data context with the parameter, for the actions that override it.
        /// </summary>
        protected virtual Task GuardedInvokeAsync(TParameter parameter) => Task.CompletedTask;
    }
}

/*
 * Two builders, one without and one with a command parameter, that pick up a data context from the
 * execution context. When an attachment arrives under the DataContext key, they cast and store it,
 * then call OnDataContextAttached so derived builders can react. Commands such as close, cancel
 * and confirm use DataContext as the object they act on.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.Base
{

    public abstract class AsyncGuardedDataContextCommandBuilder<TDataContext> :
        AsyncGuardedCommandBuilder,
        IAsyncGuardedDataContextCommandBuilder<TDataContext>
    {
        
        protected TDataContext DataContext { [MethodImpl(MethodImplOptions.NoInlining)] get; private set; }
        

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnAttachedOnExecutionContext(ExecutionContextInfrastructure.Interfaces.IExecutionContext sender, ExecutionContextInfrastructure.AttachedOnExecutionContextEventArgs e)
        {
            // Base handling runs first, so a CanExecute attachment still reaches
            // CanExecuteFunction.
            base.OnAttachedOnExecutionContext(sender, e);
            if (e.Key == ExecutionContextInfrastructure.ExecutionContextKeys.DataContext)
            {
                // The cast throws if the value is not a TDataContext. Until this runs, DataContext
                // holds default, which is null for reference types.
                DataContext = (TDataContext) e.Value;
                OnDataContextAttached(DataContext);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnDataContextAttached(TDataContext dataContext)
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected AsyncGuardedDataContextCommandBuilder()
            : base()
        {

        }
    }
    
    public abstract class AsyncGuardedDataContextCommandBuilder<TDataContext, TCommandParameter> : AsyncGuardedCommandBuilder<TCommandParameter>,
        IAsyncGuardedDataContextCommandBuilder<TDataContext, TCommandParameter>
    {
        
        protected TDataContext DataContext { [MethodImpl(MethodImplOptions.NoInlining)] get; private set; }
        

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnAttachedOnExecutionContext(ExecutionContextInfrastructure.Interfaces.IExecutionContext sender, ExecutionContextInfrastructure.AttachedOnExecutionContextEventArgs e)
        {
            base.OnAttachedOnExecutionContext(sender, e);
            // Same handling as the parameterless builder: the value is cast and stored, then
            // passed to the hook, so the hook and DataContext see the same object.
            if (e.Key == ExecutionContextInfrastructure.ExecutionContextKeys.DataContext)
            {
                DataContext = (TDataContext) e.Value;
                OnDataContextAttached(DataContext);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnDataContextAttached(TDataContext dataContext)
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected AsyncGuardedDataContextCommandBuilder()
            : base()
        {

        }
    }
}

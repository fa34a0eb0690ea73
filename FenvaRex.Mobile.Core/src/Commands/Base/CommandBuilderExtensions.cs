/*
 * Gives each data-context builder a Get that stores the given view model under the DataContext key
 * of the builder's execution context and then builds the command.
 */
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.Commands.Base
{
    /// <summary>
    /// Attaches the data context to a command builder and builds its command.
    /// </summary>
    public static class CommandBuilderExtensions
    {
        public static IMvxAsyncCommand Get<TDataContext>(this IAsyncGuardedDataContextCommandBuilder<TDataContext> builder, TDataContext dataContext)
        {
            (builder as IExecutionContextHolder)?.ExecutionContext?.Attach(ExecutionContextKeys.DataContext, dataContext);
            // If the builder is not an IExecutionContextHolder or has no execution context, the
            // attach is skipped without error and the command is still built.
            return builder.BuildCommand();
        }

        public static IMvxAsyncCommand<TParameter> Get<TDataContext, TParameter>(this IAsyncGuardedDataContextCommandBuilder<TDataContext, TParameter> builder, TDataContext dataContext)
        {
            (builder as IExecutionContextHolder)?.ExecutionContext?.Attach(ExecutionContextKeys.DataContext, dataContext);
            return builder.BuildCommand();
        }
    }
}

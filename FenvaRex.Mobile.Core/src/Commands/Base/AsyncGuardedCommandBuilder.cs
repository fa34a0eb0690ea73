/*
 * Parameterless counterpart of the generic builder. The built MvxAsyncCommand runs
 * ExecuteCommandAction(token) inside ExecuteGuarded and asks CanExecute, which uses the attached
 * Func<bool> or allows execution when none is attached.
 */
using System.Threading.Tasks;
using System.Threading;
using System.Runtime.CompilerServices;
using System;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.Commands.Base
{
    public abstract class AsyncGuardedCommandBuilder :
        AsyncGuardedCommandBuilderBase
        <IAsyncGuardedCommandBuilder,
        IMvxAsyncCommand, Func<bool>>,
        IAsyncGuardedCommandBuilder
    {
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected abstract Task ExecuteCommandAction(CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Each call builds a new command object, and every such object runs against this same
        /// builder.
        /// </summary>
        protected override IMvxAsyncCommand CreateCommand() =>
            new MvxAsyncCommand(
                cancellationToken => ExecuteGuarded(() => ExecuteCommandAction(cancellationToken)),
                () => CanExecute());

        protected virtual bool CanExecute() => CanExecuteFunction?.Invoke() ?? true;
        
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void RaiseCanExecuteChanged(IMvxAsyncCommand command)
        {
            
            // Raises the command's CanExecuteChanged so that bound controls query CanExecute
            // again, for example after the inputs of the attached delegate change.
            command.RaiseCanExecuteChanged();
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected AsyncGuardedCommandBuilder()
            : base()
        {

        }
    }
}

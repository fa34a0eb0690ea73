/*
 * Builds an MvvmCross async command that takes a typed parameter. The command's delegate passes
 * the parameter and cancellation token to ExecuteCommandAction through the base class's
 * ExecuteGuarded, so busy messages, the exception guard and the after-execution actions wrap every
 * run. Its can-execute check calls CanExecute. Derived classes supply only the work and may
 * override CanExecute.
 */
using System.Threading.Tasks;
using System.Threading;
using System.Runtime.CompilerServices;
using System;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using MvvmCross.Commands;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.Base
{
    public abstract class AsyncGuardedCommandBuilder<TCommandParameter> :
        AsyncGuardedCommandBuilderBase
        <IAsyncGuardedCommandBuilder<TCommandParameter>,
        IMvxAsyncCommand<TCommandParameter>, Func<TCommandParameter, bool>>,
        IAsyncGuardedCommandBuilder<TCommandParameter>
    {
        

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected abstract Task ExecuteCommandAction(TCommandParameter parameter,
            CancellationToken cancellationToken = default(CancellationToken));

        protected override IMvxAsyncCommand<TCommandParameter> CreateCommand() =>
            new MvxAsyncCommand<TCommandParameter>(
                (parameter, cancellationToken) => ExecuteGuarded(() => ExecuteCommandAction(parameter, cancellationToken)),
                parameter => CanExecute(parameter));

        /// <summary>
        /// With no delegate attached, every parameter is accepted. With one attached, its result
        /// for the parameter decides: for example, p =&gt; p != null disables the command for null.
        /// </summary>
        protected virtual bool CanExecute(TCommandParameter parameter) => CanExecuteFunction?.Invoke(parameter) ?? true;
        

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void RaiseCanExecuteChanged(IMvxAsyncCommand<TCommandParameter> command)
        {
            
            command.RaiseCanExecuteChanged();
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected AsyncGuardedCommandBuilder()
            : base()
        {

        }
    }
}

using System;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.Commands.Base
{
    /// <summary>
    /// An async command that runs its builder's guarded command through the given execution; the
    /// builder's command is built once, on the first run.
    /// </summary>
    public class GuardedAsyncMvxCommand<TCommand> : MvxAsyncCommand
        where TCommand : class, IMvxCommand
    {
        public GuardedAsyncMvxCommand(IAsyncGuardedCommandBuilder commandBuilder, Func<TCommand, Task> execute)
            : base(Run(commandBuilder, execute))
        {
        }

        private static Func<Task> Run(IAsyncGuardedCommandBuilder commandBuilder, Func<TCommand, Task> execute)
        {
            var command = new Lazy<TCommand>(() => (TCommand)(IMvxCommand)commandBuilder.BuildCommand());
            return () => execute(command.Value);
        }
    }
}

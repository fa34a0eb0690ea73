/*
 * Two builders for MvvmCross async commands, one without a parameter and one typed by its command
 * parameter. Both let callers chain calls that queue Action callbacks to follow the command's
 * execution, in a plain form and a persistent form. Both end with BuildCommand.
 */
using System;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.Commands.Base.Interfaces
{
    public interface IAsyncGuardedCommandBuilder : ICommandBuilder
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        IMvxAsyncCommand BuildCommand();
        [MethodImpl(MethodImplOptions.NoInlining)]
        IAsyncGuardedCommandBuilder EnqueueAfterCommandExecuted(Action taskToInvoke);
        [MethodImpl(MethodImplOptions.NoInlining)]
        IAsyncGuardedCommandBuilder PersistentEnqueueAfterCommandExecuted(Action taskToInvoke);
    }

    /// <summary>
    /// Has the same contract as the parameterless builder, but BuildCommand returns an
    /// IMvxAsyncCommand typed by TCommandParameter.
    /// </summary>
    public interface IAsyncGuardedCommandBuilder<TCommandParameter> : ICommandBuilder
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        IMvxAsyncCommand<TCommandParameter> BuildCommand();
        [MethodImpl(MethodImplOptions.NoInlining)]
        IAsyncGuardedCommandBuilder<TCommandParameter> EnqueueAfterCommandExecuted(Action taskToInvoke);
        [MethodImpl(MethodImplOptions.NoInlining)]
        IAsyncGuardedCommandBuilder<TCommandParameter> PersistentEnqueueAfterCommandExecuted(Action taskToInvoke);
    }
}

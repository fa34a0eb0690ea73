/*
 * Builds one async command for a dirty-state owner. The command draws on two registered command
 * builders, one for the dirty case and one for the clean case, and on the data context they act
 * on. The registration calls chain. Build takes an action source and an invocation origin, and
 * both default to Unknown.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Interfaces;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.Commands.Common.Interfaces
{
    public interface IDirtyStateHandlingCommandBuilder<T> where T : IDirtyStateOwner
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        IDirtyStateHandlingCommandBuilder<T> RegisterCommands(
            IAsyncGuardedDataContextCommandBuilder<T> onDirtyCommandBuilder,
            IAsyncGuardedDataContextCommandBuilder<T> onCleanCommandBuilder);
        [MethodImpl(MethodImplOptions.NoInlining)]
        IDirtyStateHandlingCommandBuilder<T> RegisterDataContext(T dataContext);
        [MethodImpl(MethodImplOptions.NoInlining)]
        IMvxAsyncCommand Build(ActionSource actionSource = ActionSource.Unknown, InvocationOrigin invocationOrigin = InvocationOrigin.Unknown);
    }
}

/*
 * Builds one async command that, at each execution, runs one of two inner commands depending on
 * whether the data context reports itself dirty. RegisterCommands and RegisterDataContext both
 * return the builder, so they can be chained in either order. Both must be called before Build,
 * which otherwise throws InvalidOperationException. Build creates the two inner commands once and
 * captures the current data context, so later registrations affect only commands built afterwards.
 */
using System;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Common.Interfaces;
using FenvaRex.Mobile.Core.Interfaces;
using MvvmCross.Commands;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;

namespace FenvaRex.Mobile.Core.Commands.Common
{
    public class DirtyStateHandlingCommandBuilder<T> : IDirtyStateHandlingCommandBuilder<T>
        where T : IDirtyStateOwner
    {
        private IAsyncGuardedDataContextCommandBuilder<T> _onDirtyCommandBuilder;
        private IAsyncGuardedDataContextCommandBuilder<T> _onCleanCommandBuilder;
        private T _dataContext;
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EnsureCommandsAreSet()
        {
            if (_onDirtyCommandBuilder == null || _onCleanCommandBuilder == null)
            {
                throw new InvalidOperationException($"{nameof(RegisterCommands)} must be called before {nameof(Build)}.");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EnsureDataContextIsSet()
        {
            // For a value-type T this comparison is always false, so the check can only fail for
            // reference types.
            if (_dataContext == null)
            {
                throw new InvalidOperationException($"{nameof(RegisterDataContext)} must be called before {nameof(Build)}.");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DirtyStateHandlingCommandBuilder()
        {
        }

        public IDirtyStateHandlingCommandBuilder<T> RegisterCommands(
            IAsyncGuardedDataContextCommandBuilder<T> onDirtyCommandBuilder,
            IAsyncGuardedDataContextCommandBuilder<T> onCleanCommandBuilder)
        {
            // Null builders are rejected here at registration, while a missing data context is
            // only detected when Build is called.
            _onDirtyCommandBuilder = onDirtyCommandBuilder ?? throw new ArgumentNullException(nameof(onDirtyCommandBuilder));
            _onCleanCommandBuilder = onCleanCommandBuilder ?? throw new ArgumentNullException(nameof(onCleanCommandBuilder));
            return this;
        }

        public IDirtyStateHandlingCommandBuilder<T> RegisterDataContext(T dataContext)
        {
            // A second call replaces the stored context; commands already built keep the one they
            // captured.
            _dataContext = dataContext;
            return this;
        }

        /// <summary>
        /// Builds both commands now; the returned command asks the data context at execution time
        /// and runs the dirty or the clean one.
        /// </summary>
        public IMvxAsyncCommand Build(ActionSource actionSource = ActionSource.Unknown, InvocationOrigin invocationOrigin = InvocationOrigin.Unknown)
        {
            EnsureCommandsAreSet();
            EnsureDataContextIsSet();

            var onDirty = _onDirtyCommandBuilder.BuildCommand();
            var onClean = _onCleanCommandBuilder.BuildCommand();
            // Copied into a local so the command's lambda keeps this context even if
            // RegisterDataContext is called again later.
            var dataContext = _dataContext;

            // IsDirty is read on each execution, not at build time: if it is true when the command
            // runs, only onDirty executes; if it is false, only onClean does.
            return new MvxAsyncCommand(() => dataContext.IsDirty
                ? onDirty.ExecuteAsync()
                : onClean.ExecuteAsync());
        }
    }
}

using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Common.Interfaces;
using FenvaRex.Mobile.Core.Interfaces;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.Commands.Common
{
    /// <summary>
    /// Builds a command that runs one of two command builders depending on whether the data context
    /// reports unsaved changes.
    /// </summary>
    public class DirtyStateHandlingCommandBuilder<T> : IDirtyStateHandlingCommandBuilder<T>
        where T : IDirtyStateOwner
    {
        /// <summary>
        /// Used when the data context has unsaved changes.
        /// </summary>
        private IAsyncGuardedDataContextCommandBuilder<T> _onDirtyCommandBuilder;
        /// <summary>
        /// Used when the data context has no unsaved changes.
        /// </summary>
        private IAsyncGuardedDataContextCommandBuilder<T> _onCleanCommandBuilder;
        private T _dataContext;
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EnsureCommandsAreSet()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EnsureDataContextIsSet()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DirtyStateHandlingCommandBuilder()
        {
        }
    }
}

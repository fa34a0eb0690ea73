/*
 * Tracks an initialized flag: Initialized reads it and SetInitialized marks it, and this interface
 * gives no way to clear it.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Commands.Base.Interfaces
{
    public interface IInitializationCommandBuilder
    {
        bool Initialized { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetInitialized();
    }
}

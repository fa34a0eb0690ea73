/*
 * Declares a Pause and Resume pair of calls, both without arguments or result.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Interfaces
{
    public interface IPauseResume
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void Pause();
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        void Resume();
    }
}

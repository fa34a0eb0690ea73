/*
 * Responds to an update of a signal, identified by an integer id.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Adapter.Common.Interfaces
{
    public interface ISignalUpdateHandler
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void RespondToSignalUpdate(int signalId);
    }
}

/*
 * Declares a memento for credentials: Save runs synchronously, while Restore returns a Task to
 * await.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Mementos.Interfaces
{
    public interface ICredentialsMemento
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void Save();

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task Restore();
    }
}

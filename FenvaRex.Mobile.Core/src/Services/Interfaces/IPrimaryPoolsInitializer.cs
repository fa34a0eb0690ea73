/*
 * Initialize takes a required cancellation token, while RestartTransactionPools takes none, so a
 * restart cannot be cancelled through this interface.
 */
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    public interface IPrimaryPoolsInitializer
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task Initialize(CancellationToken cancellationToken);
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task RestartTransactionPools();
    }
}

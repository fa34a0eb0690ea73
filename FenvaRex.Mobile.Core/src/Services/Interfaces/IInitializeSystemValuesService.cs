/*
 * One awaitable Initialize call whose cancellation token is required, not optional.
 */
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    public interface IInitializeSystemValuesService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task Initialize(CancellationToken cancellationToken);
    }
}

/*
 * One awaitable Initialize call with no cancellation token.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    public interface IStartupInitializationService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task Initialize();
    }
}

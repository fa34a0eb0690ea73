/*
 * Declares an asynchronous Refresh that callers can await.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Interfaces
{
    public interface IRefreshable
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task Refresh();
    }
}

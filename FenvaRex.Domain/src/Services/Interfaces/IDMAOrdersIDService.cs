/*
 * Hands out new string ids, with one method for new orders and a separate one for cancel requests.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Services.Interfaces
{
    public interface IDMAOrdersIDService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        string GetNewOrderID();

        [MethodImpl(MethodImplOptions.NoInlining)]
        string GetNewCancelOrderId();
    }
}

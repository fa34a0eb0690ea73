/*
 * Decides, asynchronously, whether a change should go through the V2 flow. The two overloads
 * choose between an order change and a position change by the argument's type.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Services.Interfaces
{
    public interface IOrderV2ChangeHandlingValidator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<bool> ShouldBeHandledByV2Flow(OrderV2Change change);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<bool> ShouldBeHandledByV2Flow(PositionV2Change change);
    }
}

/*
 * Navigation parameters for the order details screen: the order, plus whatever IMarketHolder
 * supplies.
 */
using FenvaRex.Domain.Models.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.NavigationParams.Interfaces
{
    public interface IOrderDetailsParam : IMarketHolder
    {
        IOrder Order { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}

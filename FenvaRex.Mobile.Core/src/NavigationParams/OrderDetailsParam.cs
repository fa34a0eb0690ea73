using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Shared.Libs.ExtensionMethods;

namespace FenvaRex.Mobile.Core.NavigationParams
{
    /// <summary>
    /// Navigation input for order details. It takes its market from the order.
    /// </summary>
    public class OrderDetailsParam : IOrderDetailsParam
    {
        private readonly IOrder _order;
        private readonly IMarket _market;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OrderDetailsParam(IOrder order)
        {
            _order  = order.ThrowIfNull(nameof(order));
            // The market is captured once at construction, so later changes on the order's
            // market are not seen here.
            _market = order.Market;
        }

        public IOrder Order { [MethodImpl(MethodImplOptions.NoInlining)] get => _order; }

        public IMarket Market { [MethodImpl(MethodImplOptions.NoInlining)] get => _market; }
    }
}

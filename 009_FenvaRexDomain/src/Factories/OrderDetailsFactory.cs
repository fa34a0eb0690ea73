namespace FenvaRex.Domain.Factories
{
    using FenvaRex.Domain.Factories.Interfaces;
    using FenvaRex.Domain.Services.Interfaces;
    using FenvaRex.Domain.Values;
    using System.Runtime.CompilerServices;

   
    /// <summary>
    /// Factory for OrderDetails
    /// </summary>
    public class OrderDetailsFactory : IOrderDetailsFactory
    {
        /// <summary>
        /// Factory for order details. Unlike DMAOrderDetailsFactory, it sits beside the non-DMA
        /// order factory.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OrderDetailsFactory()
        {
        }
    }
}

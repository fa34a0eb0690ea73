namespace FenvaRex.Domain.Factories
{
    using FenvaRex.Domain.Factories.Interfaces;
    using FenvaRex.Domain.Values;
    using System.Runtime.CompilerServices;


    /// <summary>
    /// Factory for order actions. It takes no dependencies.
    /// </summary>
    public class OrderActionFactory : IOrderActionFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OrderActionFactory()
        {
            
        }
    }
}

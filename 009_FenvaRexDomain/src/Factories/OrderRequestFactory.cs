namespace FenvaRex.Domain.Factories
{
    using FenvaRex.Domain.Enums;
    using FenvaRex.Domain.Factories.Interfaces;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Builds order requests. It takes no constructor dependencies.
    /// </summary>
    public class OrderRequestFactory: IOrderRequestFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OrderRequestFactory()
        {
            
        }
    }
}

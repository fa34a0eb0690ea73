namespace FenvaRex.Domain.Factories
{
    using FenvaRex.Domain.Factories.Interfaces;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Factory for DMA order details. It has no constructor dependencies.
    /// </summary>
    public class DMAOrderDetailsFactory : IDMAOrderDetailsFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DMAOrderDetailsFactory()
        {
            
        }
    }
}

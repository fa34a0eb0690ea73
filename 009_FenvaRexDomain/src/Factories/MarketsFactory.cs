namespace FenvaRex.Domain.Factories
{
    using System.Runtime.CompilerServices;
    
    using FenvaRex.Domain.Factories.Interfaces;

    /// <summary>
    /// Implements IMarketsAggregateFactory although its name is MarketsFactory.
    /// </summary>
    public class MarketsFactory : IMarketsAggregateFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MarketsFactory()
        {
            
        }
    }
}

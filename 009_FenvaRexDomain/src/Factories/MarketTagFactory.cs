namespace FenvaRex.Domain.Factories
{
    using FenvaRex.Domain.Factories.Interfaces;
    using System.Runtime.CompilerServices;
    
    /// <summary>
    /// Factory for market tags. It takes no dependencies.
    /// </summary>
    public class MarketTagFactory : IMarketTagFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MarketTagFactory()
        {
        }
    }
}

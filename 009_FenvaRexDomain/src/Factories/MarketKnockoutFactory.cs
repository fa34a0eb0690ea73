namespace FenvaRex.Domain.Factories
{
    using System.Runtime.CompilerServices;

    using SOLRIRO.FenvaRex.Common;

    using FenvaRex.Domain.Factories.Interfaces;

    /// <summary>
    /// Registered with the single-instance IoC attribute, like MarketFactory and MoneyFactory.
    /// </summary>
    [SingleInstanceIoCRegistration(false)]
    public class MarketKnockoutFactory : IMarketKnockoutFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MarketKnockoutFactory()
        {
            
        }
    }
}

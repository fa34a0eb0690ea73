namespace FenvaRex.Domain.Factories
{
    using FenvaRex.Domain.Factories.Interfaces;
    using FenvaRex.Domain.Models.Aggregates;

    using System.Runtime.CompilerServices;
    using FenvaRex.Domain.Services.Interfaces;

    using Order = Serenity.TradingAPI.DMA.Order;

    /// <summary>
    /// Builds trade lookup results from Serenity DMA types. It takes no constructor dependencies.
    /// </summary>
    public class LookupFactory:ILookupFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LookupFactory()
        {
            
        }
    }
}

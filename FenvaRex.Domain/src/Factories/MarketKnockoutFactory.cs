/*
 * Packs a market's knockout settings into a new MarketKnockout on each call: the bullBear value,
 * the increment and its units, the level count, the minimum distance and its units, and the paired
 * market id. The factory has no dependencies and keeps no state.
 */
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Enums;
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
    

        /// <summary>
        /// The increment and the minimum distance may be null. They are forwarded as given, and no
        /// defaults are applied here.
        /// </summary>
        public IMarketKnockout Create(string bullBear, decimal? knockoutIncrement, KnockoutDistanceUnits knockoutIncrementUnits, int knockoutLevels, decimal? knockoutMinDistance, KnockoutDistanceUnits knockoutMinDistanceUnits, int pairedMarket)
        {
            return new MarketKnockout(bullBear, knockoutIncrement, knockoutIncrementUnits, knockoutLevels, knockoutMinDistance, knockoutMinDistanceUnits, pairedMarket);
        }
    }
}

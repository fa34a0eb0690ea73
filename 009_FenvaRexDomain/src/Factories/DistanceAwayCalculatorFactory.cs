namespace FenvaRex.Domain.Factories
{
    using FenvaRex.Domain.Calculators.Interfaces;
    using FenvaRex.Domain.Factories.Interfaces;
    using FenvaRex.Domain.Values;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Gets DistanceAwayCalculator properties
    /// </summary>
    public class DistanceAwayCalculatorFactory : IDistanceAwayCalculatorFactory
    {
        /// <summary>
        /// Both dependencies are shared with MarketPriceFactory, DMAOrderFactory and OrderFactory,
        /// which all receive this factory.
        /// </summary>
        private readonly IPipPointsCalculator _pipPointsCalculator;
        private readonly IFormattedDecimalFactory _formattedDecimalFactory;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DistanceAwayCalculatorFactory(
            IPipPointsCalculator pipPointsCalculator,
            IFormattedDecimalFactory formattedDecimalFactory
            )
        {
            
        }

    }
}

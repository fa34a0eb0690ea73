/*
 * Builds MarketPrice values from a market's current quote. The id overload first loads the market
 * asynchronously through a lazily resolved repository, then passes it to the synchronous overload.
 * That overload copies the market's prices and precision and attaches a spread calculator and a
 * distance-away calculator made for that market. The factory holds no mutable state.
 */
using System.Threading.Tasks;
namespace FenvaRex.Domain.Factories
{
    using FenvaRex.Domain.Factories.Interfaces;
    using FenvaRex.Domain.Repositories.Interfaces;
    using FenvaRex.Domain.Values;
    using FenvaRex.Domain.Models.Interfaces;
    using FenvaRex.Domain.Models.Interfaces.Aggregates;
    using System.Runtime.CompilerServices;

    public class MarketPriceFactory : IMarketPriceFactory
    {
        private readonly ISpreadCalculatorFactory _spreadCalculatorFactory;
        private readonly IFormattedDecimalFactory _formattedDecimalFactory;
        /// <summary>
        /// Lazy defers resolving the repository until the first id-based Create, so constructing
        /// this factory does not need the repository to be built yet.
        /// </summary>
        private readonly Lazy<IMarketsRepository> _marketsRepository;
        private readonly IDistanceAwayCalculatorFactory _distanceAwayCalculatorFactory;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MarketPriceFactory(
            ISpreadCalculatorFactory spreadCalculatorFactory,
            IFormattedDecimalFactory formattedDecimalFactory,
            Lazy<IMarketsRepository> marketsRepository,
            IDistanceAwayCalculatorFactory distanceAwayCalculatorFactory)
        {
            _spreadCalculatorFactory = spreadCalculatorFactory;
            _formattedDecimalFactory = formattedDecimalFactory;
            _marketsRepository = marketsRepository;
            _distanceAwayCalculatorFactory = distanceAwayCalculatorFactory;
        }
    

        /// <summary>
        /// The market's own bid and offer are the starting sell and buy prices.
        /// </summary>
        public async Task<MarketPrice> Create(int marketId)
        {
            return Create(await _marketsRepository.Value.GetMarketById(marketId));
        }

        public MarketPrice Create(IMarket market)
        {
#pragma warning disable 618
            return new MarketPrice(market.Id, market.OfferPrice, market.BidPrice, market.PriceDecimalPlaces, market.FractionalPipSuperscriptIndex,
                _spreadCalculatorFactory.Create(market.BetPer, market.PointFactorDivisor, market.PriceDecimalPlaces, market.MarketUnderlyingType),
                _formattedDecimalFactory, _distanceAwayCalculatorFactory.Create(market));
#pragma warning restore 618
        }
    }
}

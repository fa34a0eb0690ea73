/*
 * Turns raw order prices and directions into values adjusted for knockout markets. When the market
 * is a knockout and a knockout level is given, pricing goes through the knockout calculator or the
 * knockout formatter. Otherwise the raw price is used as it is, or formatted with the market's
 * decimal places. Both dependencies arrive through the constructor and are held for the service's
 * lifetime.
 */
using FenvaRex.Domain.Adapter.Service.Interfaces;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories.Interfaces;
using JetBrains.Annotations;
using NLog;
using SOLRIRO.FenvaRex.Common;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Adapter.Service
{
    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    [SingleInstanceIoCRegistration(false)]
    public class TransactionService : ITransactionService
    {
        private readonly IFormattedDecimalFactory _formattedDecimalFactory;
        private readonly IKnockoutPriceCalculator _knockoutPriceCalculator;
        static private Logger AnotarLogger;

        public TransactionService(
            IFormattedDecimalFactory formattedDecimalFactory,
            IKnockoutPriceCalculator knockoutPriceCalculator)
        {
            _formattedDecimalFactory = formattedDecimalFactory;
            _knockoutPriceCalculator = knockoutPriceCalculator;
        }

        /// <summary>
        /// On a bear knockout market the underlying moves against the knockout, so the direction
        /// is the opposite one.
        /// </summary>
        public Direction GetDirection(Direction direction, IMarket market) =>
            market.IsKnockout && market.GetKnockoutMarketType() == KnockoutMarketType.MarketBearType
                ? direction == Direction.Buy ? Direction.Sell : Direction.Buy
                : direction;

        /// <summary>
        /// Takes the knockout formatting path only when the market is a knockout and a level is
        /// also present; a knockout market with a null level falls back to the plain overload
        /// below.
        /// </summary>
        public IFormattedDecimal GetFormattedPrice(decimal? price, IMarket market, decimal? knockoutLevel) =>
            market.IsKnockout && knockoutLevel.HasValue
                ? _formattedDecimalFactory.CreateKnockoutPrice(price, knockoutLevel, market)
                : GetFormattedPrice(price, market);

        public IFormattedDecimal GetFormattedPrice(decimal? price, IMarket market) =>
            _formattedDecimalFactory.CreatePrice(price, market.PriceDecimalPlaces, market.FractionalPipSuperscriptIndex);

        /// <summary>
        /// A null price yields 0 through GetValueOrDefault, and a knockout price is computed only
        /// when price and level both have values, so a knockout market with price 1.5 and no level
        /// returns 1.5 unchanged.
        /// </summary>
        public decimal GetPrice(decimal? price, IMarket market, string orderId, decimal? knockoutLevel = default) =>
            market.IsKnockout && price.HasValue && knockoutLevel.HasValue
                ? GetKnockoutPrice(price.Value, knockoutLevel.Value, market)
                : price.GetValueOrDefault();

        public decimal GetKnockoutPrice(decimal price, decimal knockoutLevel, IMarket market) =>
            _knockoutPriceCalculator.CalculateKnockoutPriceValue(price, knockoutLevel, market.BetPer, market.PointFactorDivisor,
                false, market.GetKnockoutMarketType());
    }
}

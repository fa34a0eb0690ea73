using System.Collections.Generic;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Extensions;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Values.Base;
using FenvaRex.Mobile.Core.Enums.UILibrary.States.Common;

namespace FenvaRex.Domain.Values
{
    public partial class MarketPrice : ValueObject
    {
        /// <summary>
        /// A missing buy or sell price is stored as zero rather than null.
        /// </summary>
        private static readonly decimal PriceNotSet = 0;

        private readonly ISpreadCalculator _spreadCalculator;
        private readonly IFormattedDecimalFactory _formattedDecimalFactory;
        private readonly IDistanceAwayCalculator _distanceAwayCalculator;
        private readonly int? _pricePrecision;
        private readonly int? _fractionalPipSuperscriptIndex;

        private decimal _changeFromLastUpdateBuy;
        private decimal _changeFromLastUpdateSell;
        private decimal _buyPriceAdjustmentValue;
        private decimal _sellPriceAdjustmentValue;
        private decimal _high;
        private decimal _low;
        private decimal _buyPrice;
        private decimal _sellPrice;

        /// <summary>
        /// Null buy or sell prices become zero. Precision and superscript index may stay null and
        /// are passed through to every formatted price.
        /// </summary>
        public MarketPrice(
            int marketId,
            decimal? buyPrice,
            decimal? sellPrice,
            int? pricePrecision,
            int? fractionalPipSuperscriptIndex,
            ISpreadCalculator spreadCalculator,
            IFormattedDecimalFactory formattedDecimalFactory,
            IDistanceAwayCalculator distanceAwayCalculator)
        {
            MarketId = marketId;
            // Built from the market's own prices, so a snapshot until streaming updates arrive.
            Origin = Origin.Snapshot;
            BuyPrice = buyPrice ?? PriceNotSet;
            SellPrice = sellPrice ?? PriceNotSet;
            _spreadCalculator = spreadCalculator;
            _formattedDecimalFactory = formattedDecimalFactory;
            _distanceAwayCalculator = distanceAwayCalculator;
            _pricePrecision = pricePrecision;
            _fractionalPipSuperscriptIndex = fractionalPipSuperscriptIndex;
        }

        private MarketPrice()
        {
            
        }

        public int MarketId { get; }

        public decimal BuyPrice { get => _buyPrice; private set => _buyPrice = value; }

        public decimal SellPrice { get => _sellPrice; private set => _sellPrice = value; }

        public Origin Origin { get; private set; }

        public IPriceFormattedDecimal High => (IPriceFormattedDecimal)_formattedDecimalFactory.CreatePrice(_high, _pricePrecision, _fractionalPipSuperscriptIndex);

        public IPriceFormattedDecimal Low => (IPriceFormattedDecimal)_formattedDecimalFactory.CreatePrice(_low, _pricePrecision, _fractionalPipSuperscriptIndex);

        public PriceState BuyPriceState
        {
            get; private set;
        }

        public PriceState SellPriceState
        {
            get; private set;
        }

        public ISpread Spread { get; private set; }

        /// <summary>
        /// Adjusted prices are computed on each read, so a later change to an adjustment shows up
        /// at once. For example, a sell price of 100.5 with a -0.5 adjustment formats as 100.0.
        /// </summary>
        public IPriceFormattedDecimal AdjustedSellPrice => 
            (IPriceFormattedDecimal)_formattedDecimalFactory.CreatePrice(_sellPriceAdjustmentValue + SellPrice, _pricePrecision, _fractionalPipSuperscriptIndex);

        public IPriceFormattedDecimal AdjustedBuyPrice =>
            (IPriceFormattedDecimal)_formattedDecimalFactory.CreatePrice(_buyPriceAdjustmentValue + BuyPrice, _pricePrecision, _fractionalPipSuperscriptIndex); 

        /// <summary>
        /// Applies one adjustment to both sides; use SetAdjustmentsToPricing when they differ.
        /// </summary>
        public decimal AdjustPriceValue
        {
            set
            {
                _buyPriceAdjustmentValue = value;
                _sellPriceAdjustmentValue = value;
            }
        }

        public decimal DailyPriceChange { get; private set; }

        public IFormattedDecimal DailyPriceChangePoints { get; private set; }

        public MarketStatusSummary MarketStatusSummary { get; private set; }

        /// <summary>
        /// Offer maps to the buy side and bid to the sell side.
        /// </summary>
        public void SetAdjustmentsToPricing(decimal offerAdjustment, decimal bidAdjustment)
        {
            _buyPriceAdjustmentValue = offerAdjustment;
            _sellPriceAdjustmentValue = bidAdjustment;
        }

        /// <summary>
        /// The change carries the new offer (buy) and bid (sell) prices and the daily change; the
        /// prices and daily change are applied on every call, before the origin check.
        /// </summary>
        public void Update(PriceChange priceChange)
        {
            _changeFromLastUpdateBuy = priceChange.Offer - BuyPrice;
            _changeFromLastUpdateSell = priceChange.Bid - SellPrice;

            BuyPrice += _changeFromLastUpdateBuy;
            SellPrice += _changeFromLastUpdateSell;
            DailyPriceChange = priceChange.Change;

            // Once the origin is DraleLia (streaming), later updates from elsewhere only move the
            // prices and daily change: direction states, high/low, spread and status keep the
            // streamed values, and Origin stays DraleLia. Streamed updates apply in full.
            if (Origin == Origin.DraleLia && priceChange.Origin != Origin.DraleLia)
            {
                return;
            }

            Origin = priceChange.Origin;
            // Direction follows the sign of this update's delta; a zero delta gives Steady.
            BuyPriceState = _changeFromLastUpdateBuy > 0
                ? PriceState.Up
                : _changeFromLastUpdateBuy < 0
                    ? PriceState.Down
                    : PriceState.Steady;

            SellPriceState = _changeFromLastUpdateSell > 0
                ? PriceState.Up
                : _changeFromLastUpdateSell < 0
                    ? PriceState.Down
                    : PriceState.Steady;

            // Snapshot or streaming updates take the supplied high/low and fall back to the
            // current sell price when a value is not valid.
            if (priceChange.Origin == Origin.Snapshot || priceChange.Origin == Origin.DraleLia)
            {
                _high = priceChange.High > 0 ? priceChange.High : SellPrice;
                _low = priceChange.Low > 0 ? priceChange.Low : SellPrice;
            }
            else
            {
                // Other updates only widen the range around the sell price. For example, with high
                // 10, low 8 and sell 11, high becomes 11 and low stays 8.
                _high = _high > SellPrice ? _high : SellPrice;
                _low = _low < SellPrice ? _low : SellPrice;
            }

            // This runs after the prices move, so the spread and distance use the updated values.
            Spread = _spreadCalculator.Calculate(BuyPrice, SellPrice);
            DailyPriceChangePoints = _distanceAwayCalculator.CalculateChangeInPointsOrPips(DailyPriceChange);
            MarketStatusSummary = priceChange.StatusSummary;
            
        }

        /// <summary>
        /// Equality uses only the market and the two raw prices, not adjustments or high/low.
        /// </summary>
        protected override IEnumerable<object> GetEqualityProperties()
        {
            yield return MarketId;
            yield return BuyPrice;
            yield return SellPrice;
        }
    

        /// <summary>
        /// A buy deals at the adjusted buy price, a sell at the adjusted sell price; with a knockout
        /// level the price is the knockout's (for a sell only when asked to).
        /// </summary>
        /// <summary>
        /// How the price for the direction moved with the last change.
        /// </summary>
        public ValueMoved GetPriceMoved(Direction direction)
        {
            var state = direction == Direction.Buy ? BuyPriceState : SellPriceState;
            return state == PriceState.Up ? ValueMoved.Up : state == PriceState.Down ? ValueMoved.Down : ValueMoved.NoChange;
        }

        /// <summary>
        /// The distance from a level to a price, in the market's points or pips.
        /// </summary>
        public IFormattedDecimal CalculateDistanceAwayInPointsOrPips(decimal price, decimal tradePrice) =>
            _distanceAwayCalculator.CalculateDistanceAwayInPointsOrPips(price, tradePrice);

        public decimal GetPriceForDirection(Direction direction, decimal? knockoutLevel = null, bool calculateKnockoutPriceForSellDirectionOnly = false)
        {
            var price = direction == Direction.Buy ? _buyPriceAdjustmentValue + BuyPrice : _sellPriceAdjustmentValue + SellPrice;
            if (!knockoutLevel.HasValue || (calculateKnockoutPriceForSellDirectionOnly && direction != Direction.Sell))
                return price;
            return GetKnockoutPrice(price, knockoutLevel);
        }

        /// <summary>
        /// A knockout is worth the distance between the price and its level.
        /// </summary>
        public decimal GetKnockoutPrice(decimal? price, decimal? knockoutLevel)
        {
            return Math.Abs((price ?? 0) - (knockoutLevel ?? 0));
        }
    }
}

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

        public Origin Origin { get; private set; }

        public IPriceFormattedDecimal High => _formattedDecimalFactory.FromDecimal(_high, _pricePrecision, _fractionalPipSuperscriptIndex);

        public IPriceFormattedDecimal Low => _formattedDecimalFactory.FromDecimal(_low, _pricePrecision, _fractionalPipSuperscriptIndex);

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
            _formattedDecimalFactory.FromDecimal(_sellPriceAdjustmentValue + SellPrice, _pricePrecision, _fractionalPipSuperscriptIndex);

        public IPriceFormattedDecimal AdjustedBuyPrice =>
            _formattedDecimalFactory.FromDecimal(_buyPriceAdjustmentValue + BuyPrice, _pricePrecision, _fractionalPipSuperscriptIndex); 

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
        /// Buy, Sell and DailyPriceChange in the change are deltas or values applied on every call,
        /// before the origin check.
        /// </summary>
        public void Update(PriceChange priceChange)
        {
            _changeFromLastUpdateBuy = priceChange.Buy;
            _changeFromLastUpdateSell = priceChange.Sell;

            BuyPrice += priceChange.Buy;
            SellPrice += priceChange.Sell;
            DailyPriceChange = priceChange.DailyPriceChange;

            // Once the origin is DraleLia (streaming), later updates only move the prices and daily change.
            // Direction states, high/low, spread and status keep their last values, and Origin
            // itself is never replaced.
            if (Origin == Origin.DraleLia)
            {
                return;
            }

            Origin = priceChange.Origin;
            // Direction follows the sign of this update's delta; a zero delta gives Unchanged.
            BuyPriceState = priceChange.Buy > 0
                ? PriceState.Increased
                : priceChange.Buy < 0
                    ? PriceState.Decreased
                    : PriceState.Unchanged;

            SellPriceState = priceChange.Sell > 0
                ? PriceState.Increased
                : priceChange.Sell < 0
                    ? PriceState.Decreased
                    : PriceState.Unchanged;

            // Snapshot or streaming updates take the supplied high/low and fall back to the
            // current sell price when a value is not valid.
            if (priceChange.IsSnapshotOriginated || priceChange.IsStreamingOriginated)
            {
                _high = priceChange.High.IsValid() ? priceChange.High.Value : SellPrice;
                _low = priceChange.Low.IsValid() ? priceChange.Low.Value : SellPrice;
            }
            else
            {
                // Other updates only widen the range around the sell price. For example, with high
                // 10, low 8 and sell 11, high becomes 11 and low stays 8.
                _high = _high > SellPrice ? _high : SellPrice;
                _low = _low < SellPrice ? _low : SellPrice;
            }

            // This runs after the prices move, so the spread and distance use the updated values.
            Spread = _spreadCalculator.CalculateSpread();
            // A positive daily change measures from the adjusted sell price; zero or negative
            // measures from the adjusted buy price.
            DailyPriceChangePoints = _distanceAwayCalculator.CalculateDistanceAwayFromPrice(priceChange.DailyPriceChange > 0 ? AdjustedSellPrice : AdjustedBuyPrice);
            MarketStatusSummary = priceChange.MarketStatusSummary;
            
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
    }
}

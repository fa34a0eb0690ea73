using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Models
{
    /// <summary>
    /// Represents an Fx Conversion Rate.
    /// </summary>
    class FxConversionRate : IFxConversionRate
    {
        /// <summary>
        /// Set only through the constructor; the id is not checked against any known currency.
        /// </summary>
        private readonly int _fromCurrencyId;
        /// <summary>
        /// Convert from what currency
        /// </summary>
        public int FromCurrencyId { get { return _fromCurrencyId; } }

        private readonly int _toCurrencyId;
        /// <summary>
        /// Convert to what currency
        /// </summary>
        public int ToCurrencyId { get { return _toCurrencyId; } }

        /// <summary>
        /// Only stored; nothing here ties it to the two currency ids.
        /// </summary>
        private readonly int _marketId;
        /// <summary>
        /// The basis of the exchange rate
        /// </summary>
        public int MarketId { get { return _marketId; } }

        /// <summary>
        /// Null means no bid is available; a missing side is kept as null rather than turned into
        /// zero.
        /// </summary>
        private readonly decimal? _bid;
        /// <summary>
        /// The bid side.
        /// </summary>
        public decimal? Bid { get { return _bid; } }

        /// <summary>
        /// May be null on its own, independently of Bid, so callers must check each side.
        /// </summary>
        private readonly decimal? _offer;
        /// <summary>
        /// The offer side.
        /// </summary>
        public decimal? Offer { get { return _offer; } }

        public FxConversionRate(int fromCurrencyId, int toCurrencyId, int marketId, decimal? bid, decimal? offer)
        {
            _fromCurrencyId = fromCurrencyId;
            _toCurrencyId = toCurrencyId;
            _marketId = marketId;
            _bid = bid;
            _offer = offer;
        }
    

        /// <summary>
        /// A buy converts at the offer, a sell at the bid.
        /// </summary>
        private decimal? GetRate(Direction direction) => direction == Direction.Buy ? _offer : _bid;

        public bool IsConversionRateAvailable(Direction direction)
        {
            return GetRate(direction).HasValue;
        }

        public bool HasCurrency(int currencyId)
        {
            return currencyId == _fromCurrencyId || currencyId == _toCurrencyId;
        }

        /// <summary>
        /// The rate into the given currency; converting the other way round uses the inverse rate.
        /// </summary>
        public decimal GetConversionRateToCurrency(Direction direction, int toCurrencyId)
        {
            var rate = GetRate(direction).Value;
            return toCurrencyId == _toCurrencyId ? rate : 1 / rate;
        }

        public decimal GetConversionRateFromCurrency(Direction direction, int fromCurrencyId)
        {
            var rate = GetRate(direction).Value;
            return fromCurrencyId == _fromCurrencyId ? rate : 1 / rate;
        }
    }
}

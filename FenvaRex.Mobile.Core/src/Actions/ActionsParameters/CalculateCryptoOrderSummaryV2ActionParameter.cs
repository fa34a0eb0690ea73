/*
 * Carries the inputs for a crypto order summary calculation: a market, a trade direction, an
 * optional quantity and how that quantity is expressed. Everything is fixed at construction except
 * OrderOfferedExchangeRates, which an object initializer may set. Positions, SelectedCurrentPrice
 * and StopLimitOrderLevelPoints are computed on each read from the stored market and direction, so
 * they follow whatever the market returns at that moment.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.ActionsParameters
{
    public class CalculateCryptoOrderSummaryV2ActionParameter : Interfaces.ICalculateCryptoOrderSummaryV2ActionParameter
    {
        private readonly IMarket _market;
        private readonly Direction _direction;
        private readonly decimal? _quantity;
        private readonly MarketOrderQuantityType _marketOrderQuantityType;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CalculateCryptoOrderSummaryV2ActionParameter(IMarket market,
            Direction direction,
            decimal? quantity,
            MarketOrderQuantityType marketOrderQuantityType)
        {
            _market = market;
            _direction = direction;
            _quantity = quantity;
            _marketOrderQuantityType = marketOrderQuantityType;
        }

        public IMarket Market
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _market;
        }

        public Direction Direction
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _direction;
        }

        public decimal? Quantity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _quantity;
        }

        public MarketOrderQuantityType MarketOrderQuantityType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _marketOrderQuantityType;
        }

        /// <summary>
        /// A null quantity gives null, and a quantity of any type other than NotionalValue is
        /// returned unchanged. A notional amount is divided by the current price: for example, 500
        /// at a price of 25 gives 20. A zero price gives null, so the division never runs. The
        /// price is fetched from the market twice.
        /// </summary>
        public decimal? Positions =>
            _quantity is not { } quantity ? null
            : _marketOrderQuantityType != MarketOrderQuantityType.NotionalValue ? quantity
            : SelectedCurrentPrice == 0 ? null : quantity / SelectedCurrentPrice;

        public decimal SelectedCurrentPrice => _market.GetPriceForDirection(_direction);

        public decimal StopLimitOrderLevelPoints => _market.GetFeesForDirection(_direction);

        /// <summary>
        /// 1 where the account trades in the market's currency.
        /// </summary>
        public decimal OrderOfferedExchangeRates { get; init; } = 1m;
    }
}

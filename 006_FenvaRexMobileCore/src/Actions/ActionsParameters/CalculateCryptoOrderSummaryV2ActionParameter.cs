using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.ActionsParameters
{
    /// <summary>
    /// Immutable input for calculating a crypto order summary on one market.
    /// </summary>
    public class CalculateCryptoOrderSummaryV2ActionParameter : Interfaces.ICalculateCryptoOrderSummaryV2ActionParameter
    {
        private readonly IMarket _market;
        private readonly Direction _direction;
        /// <summary>
        /// Null quantity means no amount has been entered yet; its unit depends on the quantity
        /// type.
        /// </summary>
        private readonly decimal? _quantity;
        /// <summary>
        /// Tells the calculation how Quantity should be read.
        /// </summary>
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
    }
}

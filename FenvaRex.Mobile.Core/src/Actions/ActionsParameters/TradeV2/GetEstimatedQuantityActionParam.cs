/*
 * Holds a notional value, a market and a direction as read-only values set in the constructor.
 * Unlike most parameter classes here, it implements no interface, so callers use this concrete
 * type.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2
{
    public class GetEstimatedQuantityActionParam
    {
        /// <summary>
        /// Nullable; a missing notional value is passed on as null rather than replaced by zero.
        /// </summary>
        private readonly decimal? _notionalValue;
        private readonly IMarket _market;
        private readonly Direction _direction;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public GetEstimatedQuantityActionParam(decimal? notionalValue, IMarket market, Direction direction)
        {
            _notionalValue = notionalValue;
            _market = market;
            _direction = direction;
        }

        public decimal? NotionalValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _notionalValue;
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
    }
}

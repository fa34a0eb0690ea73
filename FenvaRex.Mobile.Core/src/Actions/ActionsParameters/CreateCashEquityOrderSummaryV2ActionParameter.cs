/*
 * Holds the figures for a cash equity order summary together with the market and direction they
 * belong to. The constructor copies its seven arguments into read-only fields, and each property
 * returns one of them unchanged. Nothing here is validated or derived: a null figure stays null,
 * and TotalValue is not computed from OrderValue, Commission, Tax or FxConversion.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.ActionsParameters
{
    public class CreateCashEquityOrderSummaryV2ActionParameter : Interfaces.ICreateCashEquityOrderSummaryV2ActionParameter
    {
        /// <summary>
        /// All five monetary figures are nullable, so a summary may carry only some of them.
        /// </summary>
        private readonly decimal? _fxConversion;
        private readonly decimal? _commission;
        private readonly decimal? _tax;
        private readonly decimal? _orderValue;
        private readonly decimal? _totalValue;
        private readonly IMarket _market;
        private readonly Direction _direction;

        /// <summary>
        /// The arguments run fx conversion, commission, tax, order value and total value, then
        /// market and direction. Callers passing them positionally must keep that order, because
        /// the five figures share one type and a swap would still compile.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CreateCashEquityOrderSummaryV2ActionParameter(decimal? fxConversion,
            decimal? commission,
            decimal? tax,
            decimal? orderValue,
            decimal? totalValue,
            IMarket market,
            Direction direction)
        {
            _fxConversion = fxConversion;
            _commission = commission;
            _tax = tax;
            _orderValue = orderValue;
            _totalValue = totalValue;
            _market = market;
            _direction = direction;
        }

        public decimal? FxConversion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _fxConversion;
        }

        public decimal? Commission
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _commission;
        }

        public decimal? Tax
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _tax;
        }

        public decimal? OrderValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _orderValue;
        }

        public decimal? TotalValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _totalValue;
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

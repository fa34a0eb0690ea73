using FenvaRex.Domain.Enums;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Models.Interfaces
{
    public interface ISpreadMarket
    {
        /// <summary>
        /// Market settings used when working with spread figures.
        /// </summary>
        decimal BetPer { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        /// <summary>
        /// This value will usually contain the value 100 but may contain the value 10.
        /// </summary>
        /// <value>The point factor divisor.</value>
        int PointFactorDivisor { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        /// <summary>
        /// Null when the market specifies no price precision.
        /// </summary>
        int? PriceDecimalPlaces  { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        MarketUnderlyingType MarketUnderlyingType  { [MethodImpl(MethodImplOptions.NoInlining)]get; }
    }
}

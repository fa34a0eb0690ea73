/*
 * Computes direction and price values against a market: a direction, a formatted price with or
 * without a knockout level, a decimal price for an order id with an optional knockout level, and a
 * knockout price from a price and a level. Input prices may be null everywhere except in
 * GetKnockoutPrice.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Adapter.Service.Interfaces
{
    public interface ITransactionService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        Direction GetDirection(Direction direction, IMarket market);

        [MethodImpl(MethodImplOptions.NoInlining)]
        IFormattedDecimal GetFormattedPrice(decimal? price, IMarket market, decimal? knockoutLevel);

        [MethodImpl(MethodImplOptions.NoInlining)]
        IFormattedDecimal GetFormattedPrice(decimal? price, IMarket market);

        [MethodImpl(MethodImplOptions.NoInlining)]
        decimal GetPrice(decimal? price, IMarket market, string orderId, decimal? knockoutLevel = default);

        [MethodImpl(MethodImplOptions.NoInlining)]
        decimal GetKnockoutPrice(decimal price, decimal knockoutLevel, IMarket market);
    }
}

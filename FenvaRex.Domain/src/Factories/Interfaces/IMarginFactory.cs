/*
 * Builds account margin figures from a currency ISO code, cash, equity, funds, margin requirement
 * and crypto values; CreateEmpty takes none of them. Eight decimals run in a row, then the int
 * currencyId, then three more decimals, so named arguments guard against swapping values.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Factories.Interfaces
{
    public interface IMarginFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        IMargin Create(string currencyIso,
                       decimal cash,
                       decimal marginIndicator,
                       decimal netEquity,
                       decimal openTradeEquity,
                       decimal tradeableFunds,
                       decimal pendingFunds,
                       decimal tradingResource,
                       decimal totalMarginRequirement,
                       int currencyId,
                       decimal marginValue,
                       decimal cryptoValue,
                       decimal cryptoPnl);

        [MethodImpl(MethodImplOptions.NoInlining)]
        IMargin CreateEmpty();
    }
}

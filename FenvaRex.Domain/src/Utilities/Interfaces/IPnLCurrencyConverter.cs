/*
 * Converts a nullable profit-and-loss amount into Money using a calculation input. ConvertBack
 * turns a converted decimal into a nullable decimal, using the same kind of input.
 */
using System;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Utilities.Interfaces
{
    public interface IPnLCurrencyConverter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        Money Convert(decimal? profitAndLoss, IPnLCalculationInput pnlCalculationInput);

        [MethodImpl(MethodImplOptions.NoInlining)]
        decimal? ConvertBack(decimal convertedProfitAndLoss, IPnLCalculationInput pnlCalculationInput);
    }
}

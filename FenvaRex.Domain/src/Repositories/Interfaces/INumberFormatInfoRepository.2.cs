using System.Globalization;
using FenvaRex.Domain.Inputs;

namespace FenvaRex.Domain.Repositories.Interfaces;

public interface INumberFormatInfoRepository
{
    /// <summary>
    /// Used when no specific parameters are given to Get.
    /// </summary>
    NumberFormatInfo DefaultNumberFormatInfo { get; }

    string? NumberDecimalSeparator { get; }

    string NegativeSign { get; }

    string CurrencyGroupSeparator { get; }

    string CurrencyDecimalSeparator { get; }

    string PositiveSign { get; }

    /// <summary>
    /// Gets the number format info based on the specified parameters.
    /// </summary>
    /// <param name="numberFormatInfoParams">The number format info params.</param>
    NumberFormatInfo Get(NumberFormatInfoParams numberFormatInfoParams);

    /// <summary>
    /// Reloads the cached separators and signs, for example after the culture changes.
    /// </summary>
    void Refresh();
}

/*
 * Declares number formatting data: the separators and signs as strings, a default
 * NumberFormatInfo, a NumberFormatInfo returned for given INumberFormatInfoParams, and a Refresh
 * call.
 */
using FenvaRex.Domain.Inputs.Interfaces;
using System.Globalization;

namespace FenvaRex.Domain.Repositories.Interfaces
{
    public interface INumberFormatInfoRepository
    {
        string NumberDecimalSeparator { get; }
        string NegativeSign { get; }
        string CurrencyGroupSeparator { get; }
        string CurrencyDecimalSeparator { get; }
        string PositiveSign { get; }
        NumberFormatInfo DefaultNumberFormatInfo { get; }
        NumberFormatInfo Get(INumberFormatInfoParams numberFormatInfoParams);
        void Refresh();
    }
}

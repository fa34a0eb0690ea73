/*
 * Supplies nullable digit counts and a currency symbol for number formatting.
 */
namespace FenvaRex.Domain.Inputs.Interfaces
{
    public interface INumberFormatInfoParams
    {
        int? CurrencyDecimalDigits { get; }
        string CurrencySymbol { get; }
        int? NumberDecimalDigits { get; }
    }
}

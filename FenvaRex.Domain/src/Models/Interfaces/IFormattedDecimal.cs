/*
 * Pairs a decimal Value with its display string, FormattedValue.
 */
namespace FenvaRex.Domain.Models.Interfaces
{
    public interface IFormattedDecimal
    {
        decimal Value { get; }
        string FormattedValue { get; }
    }
}

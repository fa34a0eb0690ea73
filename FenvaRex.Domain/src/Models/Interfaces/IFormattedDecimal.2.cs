namespace FenvaRex.Domain.Models.Interfaces;

/// <summary>
/// Represents a decimal value along with its formatted version.
/// It's useful in a case when we need to compare decimal values but display a string.
/// Double/decimal comparison may be inaccurate so we keep both a number and a string representations.
/// </summary>
public interface IFormattedDecimal
{
    /// <summary>
    /// Kept as a number so comparisons use the value and not the rounded text.
    /// </summary>
    decimal Value { get; }

    /// <summary>
    /// The display text. It may be rounded or trimmed and need not match Value digit for digit.
    /// </summary>
    string FormattedValue { get; }
}

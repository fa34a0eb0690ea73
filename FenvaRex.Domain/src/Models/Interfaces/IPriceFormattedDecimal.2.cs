/*
 * Extends a formatted decimal with a separate superscript string for price display.
 */
namespace FenvaRex.Domain.Models.Interfaces;

public interface IPriceFormattedDecimal : IFormattedDecimal
{
    string FormattedSuperscriptValue { get; }
}

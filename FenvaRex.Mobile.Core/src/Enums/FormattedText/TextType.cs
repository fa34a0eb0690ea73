/*
 * Separates standard text from price text and its superscript part.
 */
namespace FenvaRex.Mobile.Core.Enums.FormattedText;

public enum TextType
{
    Standard,
    Price,
    PriceSuperscript
}

/*
 * Single-character string constants shared for composing display text, such as spaces, signs and
 * comparison symbols.
 */
namespace FenvaRex.Mobile.Core.Constants;

public static class TextConstants
{
    public const string SpaceCharacter = " ";
    /// <summary>
    /// Unlike SpaceCharacter, U+00A0 keeps the words on either side on one line.
    /// </summary>
    public const string NonBreakingSpaceCharacter = "\u00A0";
    public const string EllipsisCharacter = "…";
    public const string ExclamationMark = "!";
    public const string Percentage = "%";
    public const string Plus = "+";
    public const string Minus = "-";
    public const string Slash = "/";
    public const string LessThanOrEqualTo = "≤";
    public const string GreaterThanOrEqualTo = "≥";
}

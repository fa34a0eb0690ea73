/*
 * Sets the text colour, underline colour, font and font size of a simple text field, along with an
 * optional int-keyed map of colour schemes.
 */
namespace FenvaRex.Mobile.Core.Schemes.SimpleTextField;

public class SimpleTextFieldScheme
{
    public string TextColor { get; set; } = "clearColor";
    public string UnderlineColor { get; set; } = "clearColor";
    public int FontSize { get; set; } = int.MinValue;
    public string Font { get; set; } = string.Empty;

    public Dictionary<int, SimpleTextFieldColorScheme>? SimpleTextFieldColorScheme { get; set; }

    /// <summary>
    /// True only when the map is non-null and has at least one entry. A null map gives null ==
    /// true, which is false, and an empty map also gives false.
    /// </summary>
    public bool IsColorStateSupported => SimpleTextFieldColorScheme?.Any() == true;
}

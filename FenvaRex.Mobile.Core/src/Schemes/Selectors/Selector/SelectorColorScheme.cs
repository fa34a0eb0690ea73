/*
 * Holds one selector state's colour names; BackgroundColor defaults to "clearColor" and
 * ForegroundColor to null.
 */
namespace FenvaRex.Mobile.Core.Schemes.Selectors.Selector;

public class SelectorColorScheme
{
    public string? ForegroundColor { get; set; }
    public string BackgroundColor { get; set; } = "clearColor";
}

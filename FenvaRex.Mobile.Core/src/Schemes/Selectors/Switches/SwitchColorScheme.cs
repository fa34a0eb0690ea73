/*
 * Holds the thumb and background colour names for one switch state; both are null unless set.
 */
namespace FenvaRex.Mobile.Core.Schemes.Selectors.Switches;

public class SwitchColorScheme
{
    public string? ThumbColor { get; set; }
    public string? BackgroundColor { get; set; }
}

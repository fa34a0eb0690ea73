/*
 * Gives a switch's slider and thumb sizes and an optional map from SwitchState to colour names;
 * the sizes default to 0 and the map to null.
 */
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;

namespace FenvaRex.Mobile.Core.Schemes.Selectors.Switches;

public class SwitchScheme
{
    public int SwitchSliderWidth { get; set; }
    public int SwitchSliderHeight { get; set; }
    public int SwitchThumbWidth { get; set; }
    public int SwitchThumbHeight { get; set; }
    public Dictionary<SwitchState, SwitchColorScheme>? SwitchColorScheme { get; set; }
}

/*
 * Sets the touch area, icon size, click behaviour, and the icon and colour names per SelectorState
 * for a selector. The sizes default to 0, and both dictionaries stay null unless a preset fills
 * them.
 */
using FenvaRex.Mobile.Core.Enums.UILibrary.States.Common;

namespace FenvaRex.Mobile.Core.Schemes.Selectors.Selector;

public class SelectorScheme
{
    public bool CanUncheckByClick { get; set; } = true;
    public int TouchableAreaWidth { get; set; }
    public int TouchableAreaHeight { get; set; }
    public int IconWidth { get; set; }
    public int IconHeight { get; set; }
    public Dictionary<SelectorState, SelectorColorScheme>? SelectorColorScheme { get; set; }
    public Dictionary<SelectorState, string>? Icon { get; set; }
}

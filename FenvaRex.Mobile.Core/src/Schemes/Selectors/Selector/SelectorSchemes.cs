/*
 * Defines the CheckBox and RadioButton presets of SelectorScheme, each mapping all four
 * SelectorState values to an icon name and a SelectorColorScheme. Both are static readonly fields
 * holding one shared object each, and their dictionaries are mutable, so edits at runtime reach
 * every user. In both presets the disabled states reuse the icon and colour names of the matching
 * enabled state.
 */
using FenvaRex.Mobile.Core.Enums.UILibrary.States.Common;

namespace FenvaRex.Mobile.Core.Schemes.Selectors.Selector;

public static class SelectorSchemes
{
    /// <summary>
    /// The 48 by 48 touch area is twice the 24 by 24 icon in each direction, which leaves 12 units
    /// of extra target on every side if the icon is centred. Every state sets both foreground and
    /// background colour names. CanUncheckByClick is not set, so it keeps its default of true.
    /// </summary>
    public static readonly SelectorScheme CheckBox =
        new()
        {
            TouchableAreaWidth = 48,
            TouchableAreaHeight = 48,
            IconWidth = 24,
            IconHeight = 24,
            Icon = new Dictionary<SelectorState, string>
            {
                { SelectorState.Checked, "Checkbox_Checked" },
                { SelectorState.Unchecked, "Checkbox_Empty" },
                { SelectorState.DisabledChecked, "Checkbox_Checked" },
                { SelectorState.DisabledUnchecked, "Checkbox_Empty" }
            },
            SelectorColorScheme = new Dictionary<SelectorState, SelectorColorScheme>
            {
                {
                    SelectorState.Checked, new SelectorColorScheme
                    {
                        ForegroundColor = "checkboxCheckedForegroundColor",
                        BackgroundColor = "checkboxCheckedBackgroundColor"
                    }
                },
                {
                    SelectorState.Unchecked, new SelectorColorScheme
                    {
                        ForegroundColor = "checkboxUncheckedForegroundColor",
                        BackgroundColor = "checkboxUncheckedBackgroundColor"
                    }
                },
                {
                    SelectorState.DisabledChecked, new SelectorColorScheme
                    {
                        ForegroundColor = "checkboxCheckedForegroundColor",
                        BackgroundColor = "checkboxCheckedBackgroundColor"
                    }
                },
                {
                    SelectorState.DisabledUnchecked, new SelectorColorScheme
                    {
                        ForegroundColor = "checkboxUncheckedForegroundColor",
                        BackgroundColor = "checkboxUncheckedBackgroundColor"
                    }
                },
            }
        };

    /// <summary>
    /// The touch area equals the 24 by 24 icon, so it adds no extra margin. CanUncheckByClick is
    /// false. Its colour entries set only ForegroundColor, holding names that end in
    /// BackgroundColor, and BackgroundColor keeps the SelectorColorScheme default of "clearColor".
    /// </summary>
    public static readonly SelectorScheme RadioButton =
        new()
        {
            TouchableAreaWidth = 24,
            TouchableAreaHeight = 24,
            IconWidth = 24,
            IconHeight = 24,
            CanUncheckByClick = false,
            Icon = new Dictionary<SelectorState, string>
            {
                { SelectorState.Checked, "Radio_Button_Filled" },
                { SelectorState.Unchecked, "Radio_Button_Empty" },
                { SelectorState.DisabledChecked, "Radio_Button_Filled" },
                { SelectorState.DisabledUnchecked, "Radio_Button_Empty" }
            },
            SelectorColorScheme = new Dictionary<SelectorState, SelectorColorScheme>
            {
                {
                    SelectorState.Checked, new SelectorColorScheme
                    {
                        ForegroundColor = "radioButtonCheckedBackgroundColor"
                    }
                },
                {
                    SelectorState.Unchecked, new SelectorColorScheme
                    {
                        ForegroundColor = "radioButtonUncheckedBackgroundColor"
                    }
                },
                {
                    SelectorState.DisabledChecked, new SelectorColorScheme
                    {
                        ForegroundColor = "radioButtonCheckedBackgroundColor"
                    }
                },
                {
                    SelectorState.DisabledUnchecked, new SelectorColorScheme
                    {
                        ForegroundColor = "radioButtonUncheckedBackgroundColor"
                    }
                }
            }
        };
}

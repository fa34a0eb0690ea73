/*
 * Defines two switch presets, Login and Normal, as static readonly fields that each hold one
 * shared SwitchScheme. Both give each of the four SwitchState values its own thumb and background
 * colour names, with separate names for the disabled on and off states. The two presets hold
 * identical values but are separate objects, so changing one at runtime leaves the other as it is.
 */
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;

namespace FenvaRex.Mobile.Core.Schemes.Selectors.Switches;

public static class SwitchSchemes
{
    /// <summary>
    /// The 20 by 20 thumb is 6 units taller than the 14-high slider, and the slider is 34 wide.
    /// </summary>
    public static readonly SwitchScheme Login = new()
    {
        SwitchSliderWidth = 34,
        SwitchSliderHeight = 14,
        SwitchThumbWidth = 20,
        SwitchThumbHeight = 20,
        SwitchColorScheme = new Dictionary<SwitchState, SwitchColorScheme>
        {
            {
                SwitchState.On, new SwitchColorScheme
                {
                    ThumbColor = "switchActiveForegroundColor",
                    BackgroundColor = "switchActiveBackgroundColor"
                }
            },
            {
                SwitchState.Off, new SwitchColorScheme
                {
                    ThumbColor = "switchInactiveForegroundColor",
                    BackgroundColor = "switchInactiveBackgroundColor"
                }
            },
            {
                SwitchState.DisabledOn, new SwitchColorScheme
                {
                    ThumbColor = "switchDisabledActiveForegroundColor",
                    BackgroundColor = "switchDisabledActiveBackgroundColor"
                }
            },
            {
                SwitchState.DisabledOff, new SwitchColorScheme
                {
                    ThumbColor = "switchDisabledInactiveForegroundColor",
                    BackgroundColor = "switchDisabledInactiveBackgroundColor"
                }
            }
        }
    };

    /// <summary>
    /// Same sizes and colour names as Login, value for value, so a change meant for both presets
    /// has to be made in each.
    /// </summary>
    public static readonly SwitchScheme Normal = new()
    {
        SwitchSliderWidth = 34,
        SwitchSliderHeight = 14,
        SwitchThumbWidth = 20,
        SwitchThumbHeight = 20,
        SwitchColorScheme = new Dictionary<SwitchState, SwitchColorScheme>
        {
            {
                SwitchState.On, new SwitchColorScheme
                {
                    ThumbColor = "switchActiveForegroundColor",
                    BackgroundColor = "switchActiveBackgroundColor"
                }
            },
            {
                SwitchState.Off, new SwitchColorScheme
                {
                    ThumbColor = "switchInactiveForegroundColor",
                    BackgroundColor = "switchInactiveBackgroundColor"
                }
            },
            {
                SwitchState.DisabledOn, new SwitchColorScheme
                {
                    ThumbColor = "switchDisabledActiveForegroundColor",
                    BackgroundColor = "switchDisabledActiveBackgroundColor"
                }
            },
            {
                SwitchState.DisabledOff, new SwitchColorScheme
                {
                    ThumbColor = "switchDisabledInactiveForegroundColor",
                    BackgroundColor = "switchDisabledInactiveBackgroundColor"
                }
            }
        }
    };
}

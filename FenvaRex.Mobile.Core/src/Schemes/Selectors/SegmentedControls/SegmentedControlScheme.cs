/*
 * Describes how a segmented control is drawn: colour names per ButtonState, fonts, sizes, and how
 * buttons are sized and aligned. Presets in SegmentedControlSchemes override only the fields they
 * need and take the rest from the defaults here.
 */
using FenvaRex.Mobile.Core.Enums.UILibrary;
using FenvaRex.Mobile.Core.Enums.UILibrary.States;
using FenvaRex.Mobile.Core.Schemes.Buttons;

namespace FenvaRex.Mobile.Core.Schemes.Selectors.SegmentedControls;

public class SegmentedControlScheme
{
    /// <summary>
    /// Holds entries for Normal and Pressed only, so any other ButtonState has no entry. Each
    /// instance gets its own dictionary.
    /// </summary>
    public Dictionary<ButtonState, ButtonColorScheme> ColorScheme = new()
    {
        {
            ButtonState.Normal, new ButtonColorScheme
            {
                ForegroundColorKey = "segmentedTextInactiveColor",
                BackgroundColorKey = "segmentedBackgroundInactiveColor",
                BorderColorKey = "segmentedBorderInactiveColor"
            }
        },
        {
            ButtonState.Pressed, new ButtonColorScheme
            {
                ForegroundColorKey = "segmentedTextActiveColor",
                BackgroundColorKey = "segmentedBackgroundActiveColor",
                BorderColorKey = "segmentedBorderActiveColor"
            }
        }
    };

    public string Font { get; set; } = "Dormetix-Regular";
    public string SelectedFont { get; set; } = "Dormetix-Medium";
    public int FontSize { get; set; } = 13;
    public int CornerRadius { get; set; } = 4;
    public int BorderWidth { get; set; } = 1;
    /// <summary>
    /// These three default to int.MinValue rather than 0, so a preset that leaves one out carries
    /// int.MinValue.
    /// </summary>
    public int MinWidth { get; set; } = int.MinValue;
    public int Height { get; set; } = int.MinValue;
    public int TextPadding { get; set; } = int.MinValue;
    public int MinFontSize { get; set; } = 2;
    public int FontGranularity { get; set; } = 1;
    /// <summary>
    /// With no initializer, ButtonSize and Alignment start at their enum's zero value.
    /// </summary>
    public SegmentedControlButtonSize ButtonSize { get; set; }
    public SegmentedControlAlignment Alignment { get; set; }
}

/*
 * Offers five ready-made SegmentedControlScheme presets as static readonly fields. Each field is a
 * single shared object whose properties stay settable, so changing a preset at runtime changes it
 * for every control that uses it. Any property a preset omits keeps the default from
 * SegmentedControlScheme.
 */
using FenvaRex.Mobile.Core.Enums.UILibrary;
using FenvaRex.Mobile.Core.Schemes.Selectors.SegmentedControls;

namespace FenvaRex.Mobile.Core.Schemes.Selectors;

public static class SegmentedControlSchemes
{
    /// <summary>
    /// Sets no MinWidth, Alignment or ButtonSize, so MinWidth stays int.MinValue and both enums
    /// keep their zero value.
    /// </summary>
    public static readonly SegmentedControlScheme ListSelectorSegmentedControl = new()
    {
        Height = 32,
        TextPadding = 16
    };

    /// <summary>
    /// Matches StandardSegmentedControl except that TextPadding is 0 instead of 16.
    /// </summary>
    public static readonly SegmentedControlScheme MiniTradeSegmentedControl = new()
    {
        Height = 32,
        TextPadding = 0,
        MinWidth = 80,
        Alignment = SegmentedControlAlignment.Center,
        ButtonSize = SegmentedControlButtonSize.Equal
    };

    /// <summary>
    /// Differs from SlimSegmentedControl only in right alignment and a TextPadding of 8 instead of
    /// 13.
    /// </summary>
    public static readonly SegmentedControlScheme SlimRightSegmentedControl = new()
    {
        Height = 25,
        TextPadding = 8,
        MinWidth = 40,
        Alignment = SegmentedControlAlignment.Right,
        ButtonSize = SegmentedControlButtonSize.TextBased,
    };

    public static readonly SegmentedControlScheme SlimSegmentedControl = new()
    {
        Height = 25,
        TextPadding = 13,
        MinWidth = 40,
        Alignment = SegmentedControlAlignment.Left,
        ButtonSize = SegmentedControlButtonSize.TextBased
    };

    public static readonly SegmentedControlScheme StandardSegmentedControl = new()
    {
        Height = 32,
        TextPadding = 16,
        MinWidth = 80,
        Alignment = SegmentedControlAlignment.Center,
        ButtonSize = SegmentedControlButtonSize.Equal
    };
}

/*
 * Gathers a button's layout, font, shadow, icon and badge settings, with one ButtonColorScheme for
 * each ButtonState. Several sizes start at the Width or Height Unspecified sentinel, which equals
 * int.MinValue, so they count as "not set".
 */
using System.Collections.Generic;
using FenvaRex.Mobile.Core.Enums.UILibrary;
using FenvaRex.Mobile.Core.Enums.UILibrary.States;
using FenvaRex.Mobile.Core.Schemes.Common;

namespace FenvaRex.Mobile.Core.Schemes.Buttons;

public class ButtonScheme
{
    /// <summary>
    /// No initializer, so this stays null until a caller assigns a dictionary, and a lookup for a
    /// state with no entry throws KeyNotFoundException.
    /// </summary>
    public Dictionary<ButtonState, ButtonColorScheme> ButtonColorScheme { get; set; }
    public string Font { get; set; }
    public int FontGranularity { get; set; } = 1;
    public int MinFontSize { get; set; } = 2;
    /// <summary>
    /// The font size reuses the Height sentinel, so "no explicit size" is marked by int.MinValue
    /// and not by zero.
    /// </summary>
    public int FontSize { get; set; } = Common.Height.Unspecified;
    public int Width { get; set; } = Common.Width.Unspecified;
    public int Height { get; set; } = Common.Height.Unspecified;
    public int IconWidth { get; set; } = Common.Width.Unspecified;
    public int IconHeight { get; set; } = Common.Height.Unspecified;
    public int TitleHorizontalMargin { get; set; } = Common.Width.Unspecified;
    public int CornerRadius { get; set; }
    public int BorderWidth { get; set; }
    public Shadow Shadow { get; set; } = Shadow.None;
    public bool HasUnderline { get; set; }
    public bool IconOnly { get; set; }
    public IconPosition IconPosition { get; set; }
    public int MaxNumberOfLines { get; set; } = 1;
    public int IconToTitleMargin { get; set; }
    public int IconMargin { get; set; }
    public ButtonHorizontalTextAlignment Alignment { get; set; }
    /// <summary>
    /// Defaults to the shared None instance, so a button has a badge scheme even before one is
    /// assigned.
    /// </summary>
    public BadgeScheme BadgeScheme { get; set; } = BadgeScheme.None;
    public bool IsGradientBackground { get; set; }
}

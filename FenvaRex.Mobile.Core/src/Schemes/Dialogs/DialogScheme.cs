/*
 * Describes a dialog's button styles, margins, fonts, checkbox label style and colors, with
 * defaults that DialogSchemes presets override only in part. The fonts are named by string, and
 * the width defaults to Width.DialogWidth, which is 343. The title and subtitle each get their own
 * font name and size.
 */
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;

namespace FenvaRex.Mobile.Core.Schemes.Dialogs;

public class DialogScheme
{
    public ButtonStyle PrimaryButtonStyle { get; set; } = ButtonStyle.PrimaryCallToAction;
    public ButtonStyle SecondaryButtonStyle { get; set; } = ButtonStyle.SecondaryCallToAction;
    /// <summary>
    /// False by default, so a scheme shows a secondary button only when it sets this to true.
    /// </summary>
    public bool ShowSecondaryButton { get; set; }

    public int CornerRadius { get; set; } = 4;
    public int Width { get; set; } = Common.Width.DialogWidth;
    public int HorizontalMargin { get; set; } = 16;
    public int BottomMargin { get; set; } = 16;
    public int TopMarginWithoutTitle { get; set; } = 40;
    public int TopMarginWithTitle { get; set; } = 24;
    public int TitleMaxLines { get; set; } = 2;
    public int TitleSeparatorTopMargin { get; set; } = 16;
    public int TitleSeparatorBottomMargin { get; set; } = 20;
    public int ContentToButtonsSpacing { get; set; } = 32;
    public int CheckboxVerticalMargin { get; set; } = 16;

    public string Font { get; set; } = "Dormetix-Regular";
    public int FontSize { get; set; } = 16;

    public string TitleFont { get; set; } = "Dormetix-Regular";
    public int TitleFontSize { get; set; } = 20;

    public string SubtitleFont { get; set; } = "Dormetix-Regular";
    public int SubtitleFontSize { get; set; } = 18;

    public LabelStyle CheckboxLabelStyle { get; set; } = LabelStyle.DialogCheckboxLabel;

    /// <summary>
    /// This initializer runs for each new DialogScheme, so every instance gets its own color
    /// scheme. SubtitleColorKey is left at "clearColor" here.
    /// </summary>
    public DialogColorScheme DialogColorScheme { get; set; } = new()
    {
        OverlayColorKey = "dialogOverlayColor",
        BackgroundColorKey = "secondaryBackgroundColor",
        ForegroundColorKey = "primaryForegroundColor",
        TitleColorKey = "primaryForegroundColor",
        TitleSeparatorColorKey = "underlineColor"
    };
}

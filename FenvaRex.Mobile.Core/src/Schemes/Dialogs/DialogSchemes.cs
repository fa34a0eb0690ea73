/*
 * Preset dialog schemes, each built once and shared through a getter-only property. Their objects
 * are still mutable, so a change to one affects every user of that preset.
 */
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;

namespace FenvaRex.Mobile.Core.Schemes.Dialogs;

public static class DialogSchemes
{
    public static DialogScheme Information { get; } = new()
    {
        ShowSecondaryButton = false,
    };

    /// <summary>
    /// Differs from the defaults only in showing a secondary button and using the negative primary
    /// style.
    /// </summary>
    public static DialogScheme OrderDeletion { get; } = new()
    {
        ShowSecondaryButton = true,
        PrimaryButtonStyle = ButtonStyle.NegativeCallToAction,
    };

    /// <summary>
    /// Replaces the whole color scheme, which makes the body text medium emphasis and gives the
    /// subtitle a real color key.
    /// </summary>
    public static DialogScheme QuickTradingConfirmation { get; } = new()
    {
        ShowSecondaryButton = true,
        DialogColorScheme = new DialogColorScheme
        {
            OverlayColorKey = "dialogOverlayColor",
            BackgroundColorKey = "secondaryBackgroundColor",
            ForegroundColorKey = "mediumEmphasisTextColor",
            TitleColorKey = "primaryForegroundColor",
            TitleSeparatorColorKey = "underlineColor",
            SubtitleColorKey = "primaryForegroundColor"
        },
    };

    public static DialogScheme YesNo { get; } = new()
    {
        ShowSecondaryButton = true,
    };
}

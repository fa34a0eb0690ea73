/*
 * Color keys for a dialog's overlay, surface, text, title, separator and subtitle. Each key
 * defaults to "clearColor" until it is set.
 */
namespace FenvaRex.Mobile.Core.Schemes.Dialogs;

public class DialogColorScheme
{
    public string OverlayColorKey { get; set; } = "clearColor";
    public string BackgroundColorKey { get; set; } = "clearColor";
    public string ForegroundColorKey { get; set; } = "clearColor";
    public string TitleColorKey { get; set; } = "clearColor";
    public string TitleSeparatorColorKey { get; set; } = "clearColor";
    public string SubtitleColorKey { get; set; } = "clearColor";
}

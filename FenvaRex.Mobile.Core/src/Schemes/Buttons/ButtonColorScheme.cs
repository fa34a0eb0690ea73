/*
 * Holds the color keys for one button state, and ButtonScheme maps each state to one of these.
 * Every key defaults to "clearColor" until it is assigned.
 */
namespace FenvaRex.Mobile.Core.Schemes.Buttons;

public class ButtonColorScheme
{
    public string ForegroundColorKey { get; set; } = "clearColor";
    public string BackgroundColorKey { get; set; } = "clearColor";
    public string BorderColorKey { get; set; } = "clearColor";
    public string ShadowColorKey { get; set; } = "clearColor";
    public string IconColorKey { get; set; } = "clearColor";
    public string GradientBackgroundStartColorKey { get; set; } = "clearColor";
    public string GradientBackgroundFinishColorKey { get; set; } = "clearColor";
}

namespace FenvaRex.Mobile.Core.Enums.UILibrary;

/// <summary>
/// Defines color section to customize in UIElement
/// </summary>
public enum ColorType
{
    /// <summary>
    /// Parts of a control whose color can be set. The gradient start and finish are set separately.
    /// </summary>
    Foreground,
    Background,
    Border,
    Shadow,
    Icon,
    GradientBackgroundStart,
    GradientBackgroundFinish
}

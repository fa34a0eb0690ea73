/*
 * Holds integer width constants by component, a relative one-third factor, and the Unspecified
 * sentinel used by GetWidth. It mirrors Height: the sentinel is the same int.MinValue, and
 * GetWidth uses the same fallback rule. Some components have matching entries in both classes, for
 * example AccountSwitcherIcon is 21 in each.
 */
namespace FenvaRex.Mobile.Core.Schemes.Common;

public static class Width
{
    /// <summary>
    /// Equal to int.MinValue and to Height.Unspecified, so either constant marks "no width
    /// requested".
    /// </summary>
    public const int Unspecified = -2147483648;

    public static class Relative
    {
        /// <summary>
        /// A fraction of the available width, not an integer size like the other constants.
        /// </summary>
        public const float OneThird = 0.333333334f;
    }
    
    // various icons
    public const int IconWidth = 24;
    public const int StatusIconWidth = 8;
    public const int SmallIconWidth = 12;

    // checkbox
    public const int CheckboxIconWidth = 24;

    // buttons
    public const int FloatingActionButtonWidth = 48;
    public const int CheckboxTouchableAreaWidth = 48;

    // switch
    public const int SwitchSliderWidth = 34;
    public const int SwitchThumbWidth = 20;

    // segmented control
    public const int StandardSegmentedControlMinWidth = 80;
    public const int SlimSegmentedControlMinWidth = 40;
    public const int TextInputIconRightMargin = 12;
    
    // dialog
    public const int DialogWidth = 343;

    // other
    public const int MarketStatusCellIconWidth = 12;
    public const int SeparatorWidth = 1;

    // radio button
    public const int RadioButtonIconWidth = 24;
    
    // TabLayout
    public const int TabLayoutItemMinWidth = 42;

    // option image button
    public const int OptionImageButtonWidth = 56;

    // crypto disclaimer image view
    public const int CryptoDisclaimerImageViewWidth = 81;

    // account switcher
    public const int AccountSwitcherIcon = 21;

    // corporate action icon
    public const int CorporateActionIcon = 20;

    // corporate action label image
    public const int CorporateActionLabelImage = 16;
    
    // messages
    public const int UnreadMessagesButton = 60;
    
    // phone number view
    public const int CountryCodeImageWidth = 24;
    public const int CountryCodeContainerWidth = 80;
    public const int ClearPhoneNumberImageWidth = 24;
    
    // biometrics + credentials
    public const int BothBiometricsIconWidth = 37;

    /// <summary>
    /// Returns requestedWidth unless it equals Unspecified: GetWidth(343, 100) gives 100, and
    /// GetWidth(343, Unspecified) gives 343.
    /// </summary>
    public static float GetWidth(float originalWidth, float requestedWidth)
    {
        return requestedWidth != Unspecified ? requestedWidth : originalWidth;
    }
}

/*
 * Holds integer height constants for controls, grouped by component, plus the Unspecified sentinel
 * and GetHeight, which falls back to an original height when none was requested. Several
 * components share a value but keep separate constants, so one can change without moving the
 * others. Width uses the same sentinel value, so the two can be mixed.
 */
namespace FenvaRex.Mobile.Core.Schemes.Common;

public static class Height
{
    /// <summary>
    /// Equal to int.MinValue, so no real height can collide with it. The same value is used as
    /// Width.Unspecified.
    /// </summary>
    public const int Unspecified = -2147483648;
    public const int Separator = 1;

    // various icons
    public const int IconHeight = 24;
    public const int SmallIconHeight = 12;

    // checkbox
    public const int CheckboxIconHeight = 24;

    // buttons
    public const int TertiaryButtonHeight = 25;
    /// <summary>
    /// Several of these button heights share 25, 32 or 48, but each has its own constant, so
    /// changing one leaves the others as they are.
    /// </summary>
    public const int SmallTextButtonHeight = 25;
    public const int MiniButtonHeight = 25;
    public const int SmallButtonHeight = 32;
    public const int TextButtonHeight = 32;
    public const int PlainTextButtonHeight = 44;
    public const int DefaultButtonHeight = 48;
    public const int SnackbarButtonHeight = 48;
    public const int FloatingActionButtonHeight = 48;
    public const int CheckboxTouchableAreaHeight = 48;

    // segmented control
    public const int StandardSegmentedControlHeight = 32;
    public const int SlimSegmentedControlHeight = 25;

    // switch
    public const int SwitchSliderHeight = 14;
    public const int SwitchThumbHeight = 20;
    
    // market direction segmented control
    public const int MarketDirectionSegmentedControlHeight = 48;

    //market status
    public const int MarketStatusCellIconHeight = 12;
    public const int MarketStatusHeight = 18;

    // mini trade direction segmented control
    public const int MiniTradeMarketDirectionSegmentedControlHeight = 35;

    // accordion
    public const int AccordionHeight = 50;

    // support
    public const int SupportButtonHeight = 72;

    // radio button
    public const int RadioButtonIconHeight = 24;

    // option image button
    public const int OptionImageButtonHeight = 36;

    // crypto disclaimer image view
    public const int CryptoDisclaimerImageViewHeight = 16;

    // account list header
    public const int AccountListHeaderHeight = 62;
    
    // account switcher
    public const int AccountSwitcherIcon = 21;

    // corporate action button
    public const int CorporateActionButton = 72;

    // corporate action icon
    public const int CorporateActionIcon = 20;

    // corporate action label image
    public const int CorporateActionLabelImage = 16;

    // market status icon
    public const int MarketStatusIconSize = 52;
    
    // login
    public const int InitialLoginLogoHeight = 24;
    public const int LoginSegmentButtonHeight = 40;
    
    // phone number
    public const int PhoneNumberViewHeight = 44;
    public const int CountryCodeImageHeight = 18;
    public const int CountryDetailViewCellHeight = 56;
    public const int ClearPhoneNumberImageWidth = 24;
    public const int CountriesListHeaderHeight = 62;

    // biometrics
    public const int BiometricsIconHeight = 24;

    // biometrics + credentials
    public const int BothBiometricsIconHeight = 22;

    // credentials
    public const int CredentialsIconHeight = 24;

    /// <summary>
    /// Returns requestedHeight unless it equals Unspecified: GetHeight(48, 32) gives 32, and
    /// GetHeight(48, Unspecified) gives 48. The int sentinel converts exactly to the float -2^31,
    /// so the check holds after conversion, and any float request equal to that value is also
    /// treated as unspecified.
    /// </summary>
    public static float GetHeight(float originalHeight, float requestedHeight)
    {
        return requestedHeight != Unspecified ? requestedHeight : originalHeight;
    }
}

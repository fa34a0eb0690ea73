/*
 * Defines a fixed set of button styles as static, get-only ButtonScheme properties. Each style
 * pairs layout values (height, width, font name and size, title and icon margins, icon size and
 * position, corner radius, border width, line limit) with a dictionary that maps the Normal,
 * Disabled and Pressed ButtonState values to a ButtonColorScheme of string color keys. No value is
 * computed: every setting is a literal, and each getter returns what its initializer stored and
 * cannot be reassigned. Nested static classes group styles by screen. The color keys are not
 * checked here, so a mistyped key still compiles.
 */
using System.Collections.Generic;
using FenvaRex.Mobile.Core.Enums.UILibrary;
using FenvaRex.Mobile.Core.Enums.UILibrary.States;
using FenvaRex.Mobile.Core.Schemes.Common;

namespace FenvaRex.Mobile.Core.Schemes.Buttons;

/// <summary>
/// Every property here uses an initializer, so the initializers for this class run in the order
/// written when the type is initialized. By the time any one top-level scheme is read, all of them
/// have been built, but not those in the nested classes. Each dictionary uses indexer syntax ([key]
/// = value). If the same ButtonState were listed twice, the later entry would silently win; Add
/// would throw instead. Every dictionary in this class has exactly three entries, Normal, Disabled
/// and Pressed, so no other ButtonState value has a color scheme here.
/// </summary>
public static class ButtonSchemes
{
    /// <summary>
    /// A text-only style. No corner radius, border width or background key is set, and the title
    /// margin is 0, the same margin as TextButton and PlainTextButton. Normal and Pressed both name
    /// accountOptionsButtonTextColor, so pressing changes no color key. Disabled uses
    /// plainTextButtonDisabledForegroundColor, the same key that PlainTextButton uses for its
    /// disabled state.
    /// </summary>
    public static ButtonScheme AccountOptions { get; } = new ButtonScheme
    {
        Height = 48,
        Font = "Dormetix-Medium",
        FontSize = 16,
        TitleHorizontalMargin = 0,
        ButtonColorScheme = new Dictionary<ButtonState, ButtonColorScheme>
        {
            [ButtonState.Normal] = new ButtonColorScheme
            {
                ForegroundColorKey = "accountOptionsButtonTextColor",
            },
            [ButtonState.Disabled] = new ButtonColorScheme
            {
                ForegroundColorKey = "plainTextButtonDisabledForegroundColor",
            },
            [ButtonState.Pressed] = new ButtonColorScheme
            {
                ForegroundColorKey = "accountOptionsButtonTextColor",
            },
        },
    };

    /// <summary>
    /// A full-size pill, 48 high with a 16 font and a 16 title margin. It is one of three schemes
    /// here that set IsGradientBackground; the others are PrimaryCallToAction and Sell. Only the
    /// Normal entry gives gradient start and finish keys. Disabled and Pressed give only a plain
    /// BackgroundColorKey. Disabled uses the buySellPrimaryDisabled keys, which Sell, SmallBuy,
    /// SmallSell and QuickTradePrimaryCallToAction also use, so a disabled buy button and a
    /// disabled sell button give the same keys. buttonShadowColor is named in all three states.
    /// </summary>
    public static ButtonScheme Buy { get; } = new ButtonScheme
    {
        CornerRadius = int.MaxValue,
        BorderWidth = 0,
        Height = 48,
        Font = "Dormetix-Medium",
        FontSize = 16,
        TitleHorizontalMargin = 16,
        IsGradientBackground = true,
        ButtonColorScheme = new Dictionary<ButtonState, ButtonColorScheme>
        {
            [ButtonState.Normal] = new ButtonColorScheme
            {
                ForegroundColorKey = "buyPrimaryForegroundColor",
                BackgroundColorKey = "buyPrimaryBackgroundColor",
                GradientBackgroundStartColorKey = "buyPrimaryBackgroundGradientStartColor",
                GradientBackgroundFinishColorKey = "buyPrimaryBackgroundGradientFinishColor",
                ShadowColorKey = "buttonShadowColor"
            },
            [ButtonState.Disabled] = new ButtonColorScheme
            {
                ForegroundColorKey = "buySellPrimaryDisabledForegroundColor",
                BackgroundColorKey = "buySellPrimaryDisabledBackgroundColor",
                ShadowColorKey = "buttonShadowColor"
            },
            [ButtonState.Pressed] = new ButtonColorScheme
            {
                ForegroundColorKey = "buyPrimaryPressedForegroundColor",
                BackgroundColorKey = "buyPrimaryPressedBackgroundColor",
                ShadowColorKey = "buttonShadowColor"
            },
        },
    };

    /// <summary>
    /// An icon-only round style with CornerRadius int.MaxValue and a 24 by 24 icon inside a 48 by
    /// 48 frame, which leaves 24 units of width and 24 of height outside the icon. It sets
    /// IconColorKey instead of ForegroundColorKey, and no font. Its values and keys match
    /// MarketsCircleButton field for field. The two are built by separate initializers, so editing
    /// one leaves the other unchanged.
    /// </summary>
    public static ButtonScheme CircleButton { get; } = new ButtonScheme
    {
        CornerRadius = int.MaxValue,
        BorderWidth = 0,
        Height = 48,
        Width = 48,
        IconHeight = 24,
        IconWidth = 24,
        IconOnly = true,
        ButtonColorScheme = new Dictionary<ButtonState, ButtonColorScheme>
        {
            [ButtonState.Normal] = new ButtonColorScheme
            {
                IconColorKey = "marketsCircleButtonForegroundColor",
                BackgroundColorKey = "marketsCircleButtonBackgroundColor",
            },
            [ButtonState.Disabled] = new ButtonColorScheme
            {
                IconColorKey = "marketsCircleButtonDisabledForegroundColor",
                BackgroundColorKey = "marketsCircleButtonDisabledBackgroundColor",
            },
            [ButtonState.Pressed] = new ButtonColorScheme
            {
                IconColorKey = "marketsCircleButtonPressedForegroundColor",
                BackgroundColorKey = "marketsCircleButtonPressedBackgroundColor",
            },
        },
    };

    /// <summary>
    /// This button is used for corporate Action link, in the Corporate Action Confirmation screen.
    /// </summary>
    public static ButtonScheme CorporateActionLinkImageButton { get; } = new ButtonScheme
    {
        Font = "Dormetix-Regular",
        FontSize = 18,
        IconHeight = 20,
        IconWidth = 20,
        Height = 72,
        TitleHorizontalMargin = 16,
        IconMargin = 16,
        IconToTitleMargin = 16,
        IconPosition = IconPosition.Left,
        MaxNumberOfLines = 1,
        Alignment = ButtonHorizontalTextAlignment.Start,
        BorderWidth = 1,
        CornerRadius = 4,
        ButtonColorScheme = new Dictionary<ButtonState, ButtonColorScheme>
        {
            [ButtonState.Normal] = new ButtonColorScheme
            {
                ForegroundColorKey = "highEmphasisTextColor",
                IconColorKey = "highEmphasisTextColor",
                BorderColorKey = "highEmphasisTextColor",
            },
            [ButtonState.Disabled] = new ButtonColorScheme
            {
                ForegroundColorKey = "iconPressedColor",
                IconColorKey = "iconPressedColor",
                BorderColorKey = "iconPressedColor",
            },
            [ButtonState.Pressed] = new ButtonColorScheme
            {
                ForegroundColorKey = "iconPressedColor",
                IconColorKey = "iconPressedColor",
                BorderColorKey = "iconPressedColor",
            },
        }
    };

    /// <summary>
    /// A labelled pill with the same 48-high, borderless shape and 16 margin as
    /// PrimaryCallToAction. It uses a 14 font instead of 16, no gradient flag and its own
    /// extendedFab keys. Unlike FloatingActionButton it has a title and sets no Width. It also sets
    /// no Shadow and names no shadow color key.
    /// </summary>
    public static ButtonScheme ExtendedFloatingActionButton { get; } = new ButtonScheme
    {
        CornerRadius = int.MaxValue,
        BorderWidth = 0,
        Height = 48,
        Font = "Dormetix-Medium",
        FontSize = 14,
        TitleHorizontalMargin = 16,
        ButtonColorScheme = new Dictionary<ButtonState, ButtonColorScheme>
        {
            [ButtonState.Normal] = new ButtonColorScheme
            {
                ForegroundColorKey = "extendedFabForegroundColor",
                BackgroundColorKey = "extendedFabBackgroundColor",
            },
            [ButtonState.Disabled] = new ButtonColorScheme
            {
                ForegroundColorKey = "extendedFabDisabledForegroundColor",
                BackgroundColorKey = "extendedFabDisabledBackgroundColor",
            },
            [ButtonState.Pressed] = new ButtonColorScheme
            {
                ForegroundColorKey = "extendedFabPressedForegroundColor",
                BackgroundColorKey = "extendedFabPressedBackgroundColor",
            },
        },
    };

    /// <summary>
    /// An icon-only round style sized like CircleButton, a 24 by 24 icon in a 48 by 48 frame. It is
    /// the only scheme in this class that sets the Shadow property, using Shadow.Large. Each of its
    /// three states names buttonShadowColor alongside its own fab icon and background keys.
    /// </summary>
    public static ButtonScheme FloatingActionButton { get; } = new ButtonScheme
    {
        CornerRadius = int.MaxValue,
        BorderWidth = 0,
        Height = 48,
        Width = 48,
        IconHeight = 24,
        IconWidth = 24,
        Shadow = Shadow.Large,
        IconOnly = true,
        ButtonColorScheme = new Dictionary<ButtonState, ButtonColorScheme>
        {
            [ButtonState.Normal] = new ButtonColorScheme
            {
                IconColorKey = "fabForegroundColor",
                BackgroundColorKey = "fabBackgroundColor",
                ShadowColorKey = "buttonShadowColor",

            },
            [ButtonState.Disabled] = new ButtonColorScheme
            {
                IconColorKey = "fabDisabledForegroundColor",
                BackgroundColorKey = "fabDisabledBackgroundColor",
                ShadowColorKey = "buttonShadowColor",
            },
            [ButtonState.Pressed] = new ButtonColorScheme
            {
                IconColorKey = "fabPressedForegroundColor",
                BackgroundColorKey = "fabPressedBackgroundColor",
                ShadowColorKey = "buttonShadowColor",
            },
        },
    };

    /// <summary>
    /// A text style with IconPosition.Right and a 12 by 12 icon, using 12 for both IconMargin and
    /// IconToTitleMargin. MaxNumberOfLines 1 limits the title to one line. Height, corner radius,
    /// border and background are not set, so they keep whatever ButtonScheme gives them by default.
    /// Disabled and Pressed are identical: both use iconPressedColor for text and icon.
    /// </summary>
    public static ButtonScheme FooterButtonWithImageOnTheRight { get; } = new ButtonScheme
    {
        Font = "Dormetix-Regular",
        FontSize = 16,
        TitleHorizontalMargin = 8,
        IconHeight = 12,
        IconWidth = 12,
        IconMargin = 12,
        IconToTitleMargin = 12,
        IconPosition = IconPosition.Right,
        MaxNumberOfLines = 1,
        ButtonColorScheme = new Dictionary<ButtonState, ButtonColorScheme>
        {
            [ButtonState.Normal] = new ButtonColorScheme
            {
                ForegroundColorKey = "highEmphasisTextColor",
                IconColorKey = "iconColor"
            },
            [ButtonState.Disabled] = new ButtonColorScheme
            {
                ForegroundColorKey = "iconPressedColor",
                IconColorKey = "iconPressedColor"
            },
            [ButtonState.Pressed] = new ButtonColorScheme
            {
                ForegroundColorKey = "iconPressedColor",
                IconColorKey = "iconPressedColor"
            },
        },
    };

    /// <summary>
    /// An IconPosition.Top style with a 24 by 24 icon, a 14 regular font and up to 2 title lines.
    /// It and OptionImageButton are the only schemes here that set BadgeScheme: this one uses
    /// BadgeScheme.Empty and OptionImageButton uses BadgeScheme.Default. Normal colors the icon
    /// with aboveButtonIconColor, a key no other scheme here names. Disabled and Pressed both use
    /// iconPressedColor for text and icon.
    /// </summary>
    public static ButtonScheme ImageAboveTextButton { get; } = new ButtonScheme
    {
        Font = "Dormetix-Regular",
        FontSize = 14,
        TitleHorizontalMargin = 8,
        IconHeight = 24,
        IconWidth = 24,
        IconMargin = 12,
        IconToTitleMargin = 12,
        IconPosition = IconPosition.Top,
        MaxNumberOfLines = 2,
        BadgeScheme = BadgeScheme.Empty,
        ButtonColorScheme = new Dictionary<ButtonState, ButtonColorScheme>
        {
            [ButtonState.Normal] = new ButtonColorScheme
            {
                ForegroundColorKey = "highEmphasisTextColor",
                IconColorKey = "aboveButtonIconColor"
            },
            [ButtonState.Disabled] = new ButtonColorScheme
            {
                ForegroundColorKey = "iconPressedColor",
                IconColorKey = "iconPressedColor"
            },
            [ButtonState.Pressed] = new ButtonColorScheme
            {
                ForegroundColorKey = "iconPressedColor",
                IconColorKey = "iconPressedColor"
            },
        },
    };

    /// <summary>
    /// An icon-only style with CornerRadius 0 and a 24 by 24 icon in a 48 by 48 frame.
    /// LinkedAccountsCloseImageButton and CountriesCloseImageButton reuse its circleButton Disabled
    /// and Pressed keys and differ from it only in their Normal icon key.
    /// </summary>
    public static ButtonScheme ImageButton { get; } = new ButtonScheme
    {
        CornerRadius = 0,
        BorderWidth = 0,
        Height = 48,
        Width = 48,
        IconHeight = 24,
        IconWidth = 24,
        IconOnly = true,
        ButtonColorScheme = new Dictionary<ButtonState, ButtonColorScheme>
        {
            [ButtonState.Normal] = new ButtonColorScheme
            {
                IconColorKey = "circleButtonForegroundColor"
            },
            [ButtonState.Disabled] = new ButtonColorScheme
            {
                IconColorKey = "circleButtonDisabledForegroundColor"
            },
            [ButtonState.Pressed] = new ButtonColorScheme
            {
                IconColorKey =  "circleButtonPressedForegroundColor"
            },
        },
    };

    /// <summary>
    /// An icon-only style in a wider, shorter frame, 56 wide by 36 high around a 24 by 24 icon.
    /// That leaves 32 units of width and 12 of height outside the icon. It carries
    /// BadgeScheme.Default and a Font name but no FontSize. Normal and Pressed both use
    /// buttonIconColor, so pressing changes no key; only Disabled switches to iconPressedColor. The
    /// entries are written Normal, Pressed, Disabled, which has no effect on lookup by key.
    /// </summary>
    public static ButtonScheme OptionImageButton { get; } = new ButtonScheme
    {
        CornerRadius = 0,
        BorderWidth = 0,
        Height = 36,
        Width = 56,
        IconHeight = 24,
        IconWidth = 24,
        IconOnly = true,
        BadgeScheme = BadgeScheme.Default,
        Font = "Dormetix-Regular",
        ButtonColorScheme = new Dictionary<ButtonState, ButtonColorScheme>
        {
            [ButtonState.Normal] = new ButtonColorScheme
            {
                IconColorKey = "buttonIconColor"
            },
            [ButtonState.Pressed] = new ButtonColorScheme
            {
                IconColorKey = "buttonIconColor"
            },
            [ButtonState.Disabled] = new ButtonColorScheme
            {
                IconColorKey =  "iconPressedColor"
            },
        },
    };

    /// <summary>
    /// An icon-only style with square corners and a 24 by 24 icon in a 48 by 48 frame. The Normal
    /// icon uses cfoMoreMenuIconColor; Disabled and Pressed reuse ImageButton's circleButton keys.
    /// Its values and keys are identical to CountriesCloseImageButton, but each initializer creates
    /// its own ButtonScheme and dictionary, so the two can diverge if one is edited.
    /// </summary>
    public static ButtonScheme LinkedAccountsCloseImageButton { get; } = new ButtonScheme
    {
        CornerRadius = 0,
        BorderWidth = 0,
        Height = 48,
        Width = 48,
        IconHeight = 24,
        IconWidth = 24,
        IconOnly = true,
        ButtonColorScheme = new Dictionary<ButtonState, ButtonColorScheme>
        {
            [ButtonState.Normal] = new ButtonColorScheme
            {
                IconColorKey = "cfoMoreMenuIconColor"
            },
            [ButtonState.Disabled] = new ButtonColorScheme
            {
                IconColorKey = "circleButtonDisabledForegroundColor"
            },
            [ButtonState.Pressed] = new ButtonColorScheme
            {
                IconColorKey =  "circleButtonPressedForegroundColor"
            },
        },
    };

    /// <summary>
    /// Declared separately with the same layout and keys as LinkedAccountsCloseImageButton. A key
    /// changed here does not reach that scheme or ImageButton, since no object is shared between
    /// them.
    /// </summary>
    public static ButtonScheme CountriesCloseImageButton { get; } = new ButtonScheme
    {
        CornerRadius = 0,
        BorderWidth = 0,
        Height = 48,
        Width = 48,
        IconHeight = 24,
        IconWidth = 24,
        IconOnly = true,
        ButtonColorScheme = new Dictionary<ButtonState, ButtonColorScheme>
        {
            [ButtonState.Normal] = new ButtonColorScheme
            {
                IconColorKey = "cfoMoreMenuIconColor"
            },
            [ButtonState.Disabled] = new ButtonColorScheme
            {
                IconColorKey = "circleButtonDisabledForegroundColor"
            },
            [ButtonState.Pressed] = new ButtonColorScheme
            {
                IconColorKey =  "circleButtonPressedForegroundColor"
            },
        },
    };

    /// <summary>
    /// A pill with IconPosition.Left, a 24 by 24 icon, 12 between icon and title, height 48 and a
    /// 16 font. Disabled reuses LoginAndTipsButton's loginAndTipsCtaPrimaryDisabled keys, and its
    /// disabled foreground key also colors the icon. Pressed keeps loginBiometricsIconColor for the
    /// icon and changes only the text and background keys. It differs from
    /// BothBiometricsImageButton only in icon size.
    /// </summary>
    public static ButtonScheme BiometricsImageButton { get; } = new ButtonScheme
    {
        CornerRadius = int.MaxValue,
        BorderWidth = 0,
        Height = 48,
        TitleHorizontalMargin = 16,
        Font = "Dormetix-Medium",
        FontSize = 16,
        IconToTitleMargin = 12,
        IconHeight = 24,
        IconWidth = 24,
        IconPosition = IconPosition.Left,
        ButtonColorScheme = new Dictionary<ButtonState, ButtonColorScheme>
        {
            [ButtonState.Normal] = new ButtonColorScheme
            {
                ForegroundColorKey = "loginBiometricsButtonForegroundColor",
                BackgroundColorKey = "loginBiometricsButtonBackgroundColor",
                IconColorKey = "loginBiometricsIconColor"
            },
            [ButtonState.Disabled] = new ButtonColorScheme
            {
                ForegroundColorKey = "loginAndTipsCtaPrimaryDisabledForegroundColor",
                BackgroundColorKey = "loginAndTipsCtaPrimaryDisabledBackgroundColor",
                IconColorKey = "loginAndTipsCtaPrimaryDisabledForegroundColor"
            },
            [ButtonState.Pressed] = new ButtonColorScheme
            {
                ForegroundColorKey = "loginBiometricsButtonPressedForegroundColor",
                BackgroundColorKey = "loginBiometricsButtonPressedBackgroundColor",
                IconColorKey = "loginBiometricsIconColor"
            },
        },
    };
    
    /// <summary>
    /// Matches BiometricsImageButton in every layout value and every color key except the icon,
    /// which is 37 wide by 22 high instead of 24 by 24. With IconToTitleMargin 12, the icon and its
    /// gap take 37 + 12 = 49 units of width, against 24 + 12 = 36 in BiometricsImageButton.
    /// </summary>
    public static ButtonScheme BothBiometricsImageButton { get; } = new ButtonScheme
    {
        CornerRadius = int.MaxValue,
        BorderWidth = 0,
        Height = 48,
        TitleHorizontalMargin = 16,
        Font = "Dormetix-Medium",
        FontSize = 16,
        IconToTitleMargin = 12,
        IconHeight = 22,
        IconWidth = 37,
        IconPosition = IconPosition.Left,
        ButtonColorScheme = new Dictionary<ButtonState, ButtonColorScheme>
        {
            [ButtonState.Normal] = new ButtonColorScheme
            {
                ForegroundColorKey = "loginBiometricsButtonForegroundColor",
                BackgroundColorKey = "loginBiometricsButtonBackgroundColor",
                IconColorKey = "loginBiometricsIconColor"
            },
            [ButtonState.Disabled] = new ButtonColorScheme
            {
                ForegroundColorKey = "loginAndTipsCtaPrimaryDisabledForegroundColor",
                BackgroundColorKey = "loginAndTipsCtaPrimaryDisabledBackgroundColor",
                IconColorKey = "loginAndTipsCtaPrimaryDisabledForegroundColor"
            },
            [ButtonState.Pressed] = new ButtonColorScheme
            {
                ForegroundColorKey = "loginBiometricsButtonPressedForegroundColor",
                BackgroundColorKey = "loginBiometricsButtonPressedBackgroundColor",
                IconColorKey = "loginBiometricsIconColor"
            },
        },
    };

    /// <summary>
    /// A start-aligned style with IconPosition.Left, a 24 by 24 icon, a 13 regular font and up to 2
    /// title lines. IconToTitleMargin is 24, twice the 12 used by FooterButtonWithImageOnTheRight
    /// and ImageAboveTextButton. No Height is set. Normal uses the same pair as the footer style,
    /// highEmphasisTextColor for text and iconColor for the icon; Disabled and Pressed both use
    /// iconPressedColor.
    /// </summary>
    public static ButtonScheme ImageNextToTextButton { get; } = new ButtonScheme
    {
        Font = "Dormetix-Regular",
        FontSize = 13,
        TitleHorizontalMargin = 8,
        IconHeight = 24,
        IconWidth = 24,
        IconMargin = 12,
        IconToTitleMargin = 24,
        IconPosition = IconPosition.Left,
        MaxNumberOfLines = 2,
        Alignment = ButtonHorizontalTextAlignment.Start,
        ButtonColorScheme = new Dictionary<ButtonState, ButtonColorScheme>
        {
            [ButtonState.Normal] = new ButtonColorScheme
            {
                ForegroundColorKey = "highEmphasisTextColor",
                IconColorKey = "iconColor"
            },
            [ButtonState.Disabled] = new ButtonColorScheme
            {
                ForegroundColorKey = "iconPressedColor",
                IconColorKey = "iconPressedColor"
            },
            [ButtonState.Pressed] = new ButtonColorScheme
            {
                ForegroundColorKey = "iconPressedColor",
                IconColorKey = "iconPressedColor"
            },
        },
    };

    /// <summary>
    /// A solid, borderless 48-high pill with a 16 font and 16 margin, using the
    /// loginAndTipsCtaPrimary keys in every state. Both biometrics schemes reuse its disabled keys.
    /// PromoScreen.OpenAccount reuses its normal foreground key, its pressed keys and its disabled
    /// background key, so these keys serve more than this scheme.
    /// </summary>
    public static ButtonScheme LoginAndTipsButton { get; } = new ButtonScheme
    {
        CornerRadius = int.MaxValue,
        BorderWidth = 0,
        Height = 48,
        Font = "Dormetix-Medium",
        FontSize = 16,
        TitleHorizontalMargin = 16,
        ButtonColorScheme = new Dictionary<ButtonState, ButtonColorScheme>
        {
            [ButtonState.Normal] = new ButtonColorScheme
            {
                ForegroundColorKey = "loginAndTipsCtaPrimaryForegroundColor",
                BackgroundColorKey = "loginAndTipsCtaPrimaryBackgroundColor"
            },
            [ButtonState.Disabled] = new ButtonColorScheme
            {
                ForegroundColorKey = "loginAndTipsCtaPrimaryDisabledForegroundColor",
                BackgroundColorKey = "loginAndTipsCtaPrimaryDisabledBackgroundColor"
            },
            [ButtonState.Pressed] = new ButtonColorScheme
            {
                ForegroundColorKey = "loginAndTipsCtaPrimaryPressedForegroundColor",
                BackgroundColorKey = "loginAndTipsCtaPrimaryPressedBackgroundColor"
            },
        },
    };
    
    /// <summary>
    /// A bordered pill (BorderWidth 1) with IconPosition.Left, a 24 by 24 icon and 12 between icon
    /// and title. Disabled is a copy of Normal, so a disabled login button gives the same keys as
    /// an enabled one. Only Pressed differs, and only in its foreground and background keys. The
    /// border and icon keys stay the same in all three states.
    /// </summary>
    public static ButtonScheme LoginButton { get; } = new ButtonScheme
    {
        CornerRadius = int.MaxValue,
        BorderWidth = 1,
        Height = 48,
        Font = "Dormetix-Medium",
        FontSize = 16,
        TitleHorizontalMargin = 16,
        IconToTitleMargin = 12,
        IconHeight = 24,
        IconWidth = 24,
        IconPosition = IconPosition.Left,
        ButtonColorScheme = new Dictionary<ButtonState, ButtonColorScheme>
        {
            [ButtonState.Normal] = new ButtonColorScheme
            {
                BorderColorKey = "loginCredentialsButtonBorderColor",
                ForegroundColorKey = "loginCredentialsButtonForegroundColor",
                BackgroundColorKey = "loginCredentialsButtonBackgroundColor",
                IconColorKey = "loginCredentialsIconColor",
            },
            [ButtonState.Disabled] = new ButtonColorScheme
            {
                BorderColorKey = "loginCredentialsButtonBorderColor",
                ForegroundColorKey = "loginCredentialsButtonForegroundColor",
                BackgroundColorKey = "loginCredentialsButtonBackgroundColor",
                IconColorKey = "loginCredentialsIconColor",
            },
            [ButtonState.Pressed] = new ButtonColorScheme
            {
                BorderColorKey = "loginCredentialsButtonBorderColor",
                ForegroundColorKey = "loginCredentialsButtonPressedForegroundColor",
                BackgroundColorKey = "loginCredentialsButtonPressedBackgroundColor",
                IconColorKey = "loginCredentialsIconColor",
            },
        },
    };

    /// <summary>
    /// A text-only style, 40 high with an 18 medium font and a 16 margin, with no corner radius,
    /// border or background key set. All three states name loginScreenSegmentTextColor, so no state
    /// changes the text key.
    /// </summary>
    public static ButtonScheme LoginSegment { get; } = new ButtonScheme
    {
        Height = 40,
        Font = "Dormetix-Medium",
        FontSize = 18,
        TitleHorizontalMargin = 16,
        ButtonColorScheme = new Dictionary<ButtonState, ButtonColorScheme>
        {
            [ButtonState.Normal] = new ButtonColorScheme
            {
                ForegroundColorKey = "loginScreenSegmentTextColor"
            },
            [ButtonState.Disabled] = new ButtonColorScheme
            {
                ForegroundColorKey = "loginScreenSegmentTextColor"
            },
            [ButtonState.Pressed] = new ButtonColorScheme
            {
                ForegroundColorKey = "loginScreenSegmentTextColor"
            },
        },
    };
    
    /// <summary>
    /// Gives the same values and marketsCircleButton keys as CircleButton, but is a separate
    /// instance. Either name returns identical settings until one of the two initializers is
    /// edited.
    /// </summary>
    public static ButtonScheme MarketsCircleButton { get; } = new ButtonScheme
    {
        CornerRadius = int.MaxValue,
        BorderWidth = 0,
        Height = 48,
        Width = 48,
        IconHeight = 24,
        IconWidth = 24,
        IconOnly = true,
        ButtonColorScheme = new Dictionary<ButtonState, ButtonColorScheme>
        {
            [ButtonState.Normal] = new ButtonColorScheme
            {
                IconColorKey = "marketsCircleButtonForegroundColor",
                BackgroundColorKey = "marketsCircleButtonBackgroundColor",
            },
            [ButtonState.Disabled] = new ButtonColorScheme
            {
                IconColorKey = "marketsCircleButtonDisabledForegroundColor",
                BackgroundColorKey = "marketsCircleButtonDisabledBackgroundColor",
            },
            [ButtonState.Pressed] = new ButtonColorScheme
            {
                IconColorKey = "marketsCircleButtonPressedForegroundColor",
                BackgroundColorKey = "marketsCircleButtonPressedBackgroundColor",
            },
        },
    };
    
    /// <summary>
    /// The smallest size of the primary call to action: height 25 and font 13.
    /// SmallPrimaryCallToAction uses 32 and 13, and PrimaryCallToAction uses 48 and 16, all with
    /// the ctaPrimary keys. Unlike PrimaryCallToAction it sets no gradient flag and names no
    /// gradient keys. The margin stays at 16 as in the full size, while the Small size uses 8.
    /// </summary>
    public static ButtonScheme MiniPrimaryCallToAction { get; } = new ButtonScheme
    {
        CornerRadius = int.MaxValue,
        BorderWidth = 0,
        Height = 25,
        Font = "Dormetix-Medium",
        FontSize = 13,
        TitleHorizontalMargin = 16,
        ButtonColorScheme = new Dictionary<ButtonState, ButtonColorScheme>
        {
            [ButtonState.Normal] = new ButtonColorScheme
            {
                ForegroundColorKey = "ctaPrimaryForegroundColor",
                BackgroundColorKey = "ctaPrimaryBackgroundColor",
            },
            [ButtonState.Disabled] = new ButtonColorScheme
            {
                ForegroundColorKey = "ctaPrimaryDisabledForegroundColor",
                BackgroundColorKey = "ctaPrimaryDisabledBackgroundColor",
            },
            [ButtonState.Pressed] = new ButtonColorScheme
            {
                ForegroundColorKey = "ctaPrimaryPressedForegroundColor",
                BackgroundColorKey = "ctaPrimaryPressedBackgroundColor",
            },
        },
    };
    
    /// <summary>
    /// The 25-high counterpart of SecondaryCallToAction. It keeps BorderWidth 1, the ctaSecondary
    /// foreground, background and border keys in each state and the 16 margin, and cuts the font
    /// from 16 to 13. Each state supplies its own border key, so the outline key changes on press
    /// and on disable.
    /// </summary>
    public static ButtonScheme MiniSecondaryCallToAction { get; } = new ButtonScheme
    {
        CornerRadius = int.MaxValue,
        BorderWidth = 1,
        Height = 25,
        Font = "Dormetix-Medium",
        FontSize = 13,
        TitleHorizontalMargin = 16,
        ButtonColorScheme = new Dictionary<ButtonState, ButtonColorScheme>
        {
            [ButtonState.Normal] = new ButtonColorScheme
            {
                ForegroundColorKey = "ctaSecondaryForegroundColor",
                BackgroundColorKey = "ctaSecondaryBackgroundColor",
                BorderColorKey = "ctaSecondaryBorderColor",
            },
            [ButtonState.Disabled] = new ButtonColorScheme
            {
                ForegroundColorKey = "ctaSecondaryDisabledForegroundColor",
                BackgroundColorKey = "ctaSecondaryDisabledBackgroundColor",
                BorderColorKey = "ctaSecondaryDisabledBorderColor",
            },
            [ButtonState.Pressed] = new ButtonColorScheme
            {
                ForegroundColorKey = "ctaSecondaryPressedForegroundColor",
                BackgroundColorKey = "ctaSecondaryPressedBackgroundColor",
                BorderColorKey = "ctaSecondaryPressedBorderColor",
            },
        },
    };
    
    /// <summary>
    /// The same layout as MiniSecondaryCallToAction (25 high, border 1, 13 font, 16 margin) with
    /// ctaErrorSecondary keys. It is the only scheme here using that key family, and this class has
    /// no full-size or Small version of it.
    /// </summary>
    public static ButtonScheme MiniErrorSecondaryCallToAction { get; } = new ButtonScheme
    {
        CornerRadius = int.MaxValue,
        BorderWidth = 1,
        Height = 25,
        Font = "Dormetix-Medium",
        FontSize = 13,
        TitleHorizontalMargin = 16,
        ButtonColorScheme = new Dictionary<ButtonState, ButtonColorScheme>
        {
            [ButtonState.Normal] = new ButtonColorScheme
            {
                ForegroundColorKey = "ctaErrorSecondaryForegroundColor",
                BackgroundColorKey = "ctaErrorSecondaryBackgroundColor",
                BorderColorKey = "ctaErrorSecondaryBorderColor",
            },
            [ButtonState.Disabled] = new ButtonColorScheme
            {
                ForegroundColorKey = "ctaErrorSecondaryDisabledForegroundColor",
                BackgroundColorKey = "ctaErrorSecondaryDisabledBackgroundColor",
                BorderColorKey = "ctaErrorSecondaryDisabledBorderColor",
            },
            [ButtonState.Pressed] = new ButtonColorScheme
            {
                ForegroundColorKey = "ctaErrorSecondaryPressedForegroundColor",
                BackgroundColorKey = "ctaErrorSecondaryPressedBackgroundColor",
                BorderColorKey = "ctaErrorSecondaryPressedBorderColor",
            },
        },
    };
    
    /// <summary>
    /// Shares PrimaryCallToAction's layout (48 high, 16 font and margin, no border) but sets no
    /// gradient flag. It uses ctaNegative keys in each state, which no other scheme here names.
    /// </summary>
    public static ButtonScheme NegativeCallToAction { get; } = new ButtonScheme
    {
        CornerRadius = int.MaxValue,
        BorderWidth = 0,
        Height = 48,
        Font = "Dormetix-Medium",
        FontSize = 16,
        TitleHorizontalMargin = 16,
        ButtonColorScheme = new Dictionary<ButtonState, ButtonColorScheme>
        {
            [ButtonState.Normal] = new ButtonColorScheme
            {
                ForegroundColorKey = "ctaNegativeForegroundColor",
                BackgroundColorKey = "ctaNegativeBackgroundColor",
            },
            [ButtonState.Disabled] = new ButtonColorScheme
            {
                ForegroundColorKey = "ctaNegativeDisabledForegroundColor",
                BackgroundColorKey = "ctaNegativeDisabledBackgroundColor",
            },
            [ButtonState.Pressed] = new ButtonColorScheme
            {
                ForegroundColorKey = "ctaNegativePressedForegroundColor",
                BackgroundColorKey = "ctaNegativePressedBackgroundColor",
            },
        },
    };
    
    /// <summary>
    /// The full-size primary call to action, with IsGradientBackground set. As in Buy and Sell, the
    /// gradient start and finish keys appear only in Normal, which also keeps a plain
    /// BackgroundColorKey; Disabled and Pressed have only the plain key. Its ctaPrimary keys are
    /// shared with SmallPrimaryCallToAction and MiniPrimaryCallToAction. Its foreground key also
    /// appears in UnreadSecureMessages, and its background key in the disabled and pressed states
    /// of NotificationOpt.EnablePushNotification.
    /// </summary>
    public static ButtonScheme PrimaryCallToAction { get; } = new ButtonScheme
    {
        CornerRadius = int.MaxValue,
        BorderWidth = 0,
        Height = 48,
        Font = "Dormetix-Medium",
        FontSize = 16,
        TitleHorizontalMargin = 16,
        IsGradientBackground = true,
        ButtonColorScheme = new Dictionary<ButtonState, ButtonColorScheme>
        {
            [ButtonState.Normal] = new ButtonColorScheme
            {
                ForegroundColorKey = "ctaPrimaryForegroundColor",
                BackgroundColorKey = "ctaPrimaryBackgroundColor",
                GradientBackgroundStartColorKey = "ctaPrimaryBackgroundGradientStartColor",
                GradientBackgroundFinishColorKey = "ctaPrimaryBackgroundGradientFinishColor",
            },
            [ButtonState.Disabled] = new ButtonColorScheme
            {
                ForegroundColorKey = "ctaPrimaryDisabledForegroundColor",
                BackgroundColorKey = "ctaPrimaryDisabledBackgroundColor",
            },
            [ButtonState.Pressed] = new ButtonColorScheme
            {
                ForegroundColorKey = "ctaPrimaryPressedForegroundColor",
                BackgroundColorKey = "ctaPrimaryPressedBackgroundColor",
            },
        },
    };
    
    /// <summary>
    /// A 25-high, 13-font pill with a 16 margin. It uses the buy key family rather than ctaPrimary:
    /// the same foreground, background, pressed and buySellPrimaryDisabled keys as Buy and
    /// SmallBuy. Unlike those two, it names buttonShadowColor in none of its states.
    /// </summary>
    public static ButtonScheme QuickTradePrimaryCallToAction { get; } = new ButtonScheme
    {
        CornerRadius = int.MaxValue,
        BorderWidth = 0,
        Height = 25,
        Font = "Dormetix-Medium",
        FontSize = 13,
        TitleHorizontalMargin = 16,
        ButtonColorScheme = new Dictionary<ButtonState, ButtonColorScheme>
        {
            [ButtonState.Normal] = new ButtonColorScheme
            {
                ForegroundColorKey = "buyPrimaryForegroundColor",
                BackgroundColorKey = "buyPrimaryBackgroundColor",
                GradientBackgroundStartColorKey = "buyPrimaryBackgroundGradientStartColor",
                GradientBackgroundFinishColorKey = "buyPrimaryBackgroundGradientFinishColor",
            },
            [ButtonState.Disabled] = new ButtonColorScheme
            {
                ForegroundColorKey = "buySellPrimaryDisabledForegroundColor",
                BackgroundColorKey = "buySellPrimaryDisabledBackgroundColor",
            },
            [ButtonState.Pressed] = new ButtonColorScheme
            {
                ForegroundColorKey = "buyPrimaryPressedForegroundColor",
                BackgroundColorKey = "buyPrimaryPressedBackgroundColor",
            },
        },
    };

    /// <summary>
    /// A compact text style, 25 high with a 12 font, the smallest FontSize in this class, no title
    /// margin and start alignment. It uses the three snackbar foreground keys from Snackbar and
    /// differs from it in height, font size, margin and alignment.
    /// </summary>
    public static ButtonScheme ReadDisclosure { get; } = new ButtonScheme
    {
        Height = 25,
        Font = "Dormetix-Medium",
        FontSize = 12,
        TitleHorizontalMargin = 0,
        Alignment = ButtonHorizontalTextAlignment.Start,
        ButtonColorScheme = new Dictionary<ButtonState, ButtonColorScheme>
        {
            [ButtonState.Normal] = new ButtonColorScheme
            {
                ForegroundColorKey = "snackbarButtonForegroundColor",
            },
            [ButtonState.Pressed] = new ButtonColorScheme
            {
                ForegroundColorKey = "snackbarButtonPressedForegroundColor",
            },
            [ButtonState.Disabled] = new ButtonColorScheme
            {
                ForegroundColorKey = "snackbarButtonDisabledForegroundColor",
            },
        },
    };

    /// <summary>
    /// A full-size bordered pill with BorderWidth 1 and ctaSecondary foreground, background and
    /// border keys in each state. Apart from the border and the gradient, its layout matches
    /// PrimaryCallToAction. WelcomeScreenDisclaimer uses ctaSecondaryBackgroundColor as its
    /// background key in every state.
    /// </summary>
    public static ButtonScheme SecondaryCallToAction { get; } = new ButtonScheme
    {
        CornerRadius = int.MaxValue,
        BorderWidth = 1,
        Height = 48,
        Font = "Dormetix-Medium",
        FontSize = 16,
        TitleHorizontalMargin = 16,
        ButtonColorScheme = new Dictionary<ButtonState, ButtonColorScheme>
        {
            [ButtonState.Normal] = new ButtonColorScheme
            {
                ForegroundColorKey = "ctaSecondaryForegroundColor",
                BackgroundColorKey = "ctaSecondaryBackgroundColor",
                BorderColorKey = "ctaSecondaryBorderColor",
            },
            [ButtonState.Disabled] = new ButtonColorScheme
            {
                ForegroundColorKey = "ctaSecondaryDisabledForegroundColor",
                BackgroundColorKey = "ctaSecondaryDisabledBackgroundColor",
                BorderColorKey = "ctaSecondaryDisabledBorderColor",
            },
            [ButtonState.Pressed] = new ButtonColorScheme
            {
                ForegroundColorKey = "ctaSecondaryPressedForegroundColor",
                BackgroundColorKey = "ctaSecondaryPressedBackgroundColor",
                BorderColorKey = "ctaSecondaryPressedBorderColor",
            },
        },
    };

    /// <summary>
    /// Mirrors Buy with the sell keys: same layout, same gradient flag, gradient keys only in
    /// Normal, and buttonShadowColor in all states. Disabled uses the shared buySellPrimaryDisabled
    /// keys, so a disabled Sell and a disabled Buy give identical keys.
    /// </summary>
    public static ButtonScheme Sell { get; } = new ButtonScheme
    {
        CornerRadius = int.MaxValue,
        BorderWidth = 0,
        Height = 48,
        Font = "Dormetix-Medium",
        FontSize = 16,
        TitleHorizontalMargin = 16,
        IsGradientBackground = true,
        ButtonColorScheme = new Dictionary<ButtonState, ButtonColorScheme>
        {
            [ButtonState.Normal] = new ButtonColorScheme
            {
                ForegroundColorKey = "sellPrimaryForegroundColor",
                BackgroundColorKey = "sellPrimaryBackgroundColor",
                GradientBackgroundStartColorKey = "sellPrimaryBackgroundGradientStartColor",
                GradientBackgroundFinishColorKey = "sellPrimaryBackgroundGradientFinishColor",
                ShadowColorKey = "buttonShadowColor"
            },
            [ButtonState.Disabled] = new ButtonColorScheme
            {
                ForegroundColorKey = "buySellPrimaryDisabledForegroundColor",
                BackgroundColorKey = "buySellPrimaryDisabledBackgroundColor",
                ShadowColorKey = "buttonShadowColor"
            },
            [ButtonState.Pressed] = new ButtonColorScheme
            {
                ForegroundColorKey = "sellPrimaryPressedForegroundColor",
                BackgroundColorKey = "sellPrimaryPressedBackgroundColor",
                ShadowColorKey = "buttonShadowColor"
            },
        },
    };

    /// <summary>
    /// A version of Buy that is 32 high with a 13 font and an 8 title margin. It keeps Buy's
    /// foreground, background and shadow keys in each state. It sets no gradient flag and names no
    /// gradient keys, so only the plain background key is supplied.
    /// </summary>
    public static ButtonScheme SmallBuy { get; } = new ButtonScheme
    {
        CornerRadius = int.MaxValue,
        BorderWidth = 0,
        Height = 32,
        Font = "Dormetix-Medium",
        FontSize = 13,
        TitleHorizontalMargin = 8,
        ButtonColorScheme = new Dictionary<ButtonState, ButtonColorScheme>
        {
            [ButtonState.Normal] = new ButtonColorScheme
            {
                ForegroundColorKey = "buyPrimaryForegroundColor",
                BackgroundColorKey = "buyPrimaryBackgroundColor",
                ShadowColorKey = "buttonShadowColor"
            },
            [ButtonState.Disabled] = new ButtonColorScheme
            {
                ForegroundColorKey = "buySellPrimaryDisabledForegroundColor",
                BackgroundColorKey = "buySellPrimaryDisabledBackgroundColor",
                ShadowColorKey = "buttonShadowColor"
            },
            [ButtonState.Pressed] = new ButtonColorScheme
            {
                ForegroundColorKey = "buyPrimaryPressedForegroundColor",
                BackgroundColorKey = "buyPrimaryPressedBackgroundColor",
                ShadowColorKey = "buttonShadowColor"
            },
        },
    };

    /// <summary>
    /// The middle size of the primary call to action: height 32, font 13 and a title margin of 8,
    /// half the 16 used by the full and Mini sizes. It uses the ctaPrimary keys and names no
    /// gradient keys.
    /// </summary>
    public static ButtonScheme SmallPrimaryCallToAction { get; } = new ButtonScheme
    {
        CornerRadius = int.MaxValue,
        BorderWidth = 0,
        Height = 32,
        Font = "Dormetix-Medium",
        FontSize = 13,
        TitleHorizontalMargin = 8,
        ButtonColorScheme = new Dictionary<ButtonState, ButtonColorScheme>
        {
            [ButtonState.Normal] = new ButtonColorScheme
            {
                ForegroundColorKey = "ctaPrimaryForegroundColor",
                BackgroundColorKey = "ctaPrimaryBackgroundColor",
            },
            [ButtonState.Disabled] = new ButtonColorScheme
            {
                ForegroundColorKey = "ctaPrimaryDisabledForegroundColor",
                BackgroundColorKey = "ctaPrimaryDisabledBackgroundColor",
            },
            [ButtonState.Pressed] = new ButtonColorScheme
            {
                ForegroundColorKey = "ctaPrimaryPressedForegroundColor",
                BackgroundColorKey = "ctaPrimaryPressedBackgroundColor",
            },
        },
    };

    /// <summary>
    /// Matches SecondaryCallToAction, including BorderWidth 1 and the ctaSecondary keys, except for
    /// height 32 instead of 48, font 13 instead of 16 and margin 8 instead of 16.
    /// </summary>
    public static ButtonScheme SmallSecondaryCallToAction { get; } = new ButtonScheme
    {
        CornerRadius = int.MaxValue,
        BorderWidth = 1,
        Height = 32,
        Font = "Dormetix-Medium",
        FontSize = 13,
        TitleHorizontalMargin = 8,
        ButtonColorScheme = new Dictionary<ButtonState, ButtonColorScheme>
        {
            [ButtonState.Normal] = new ButtonColorScheme
            {
                ForegroundColorKey = "ctaSecondaryForegroundColor",
                BackgroundColorKey = "ctaSecondaryBackgroundColor",
                BorderColorKey = "ctaSecondaryBorderColor",
            },
            [ButtonState.Disabled] = new ButtonColorScheme
            {
                ForegroundColorKey = "ctaSecondaryDisabledForegroundColor",
                BackgroundColorKey = "ctaSecondaryDisabledBackgroundColor",
                BorderColorKey = "ctaSecondaryDisabledBorderColor",
            },
            [ButtonState.Pressed] = new ButtonColorScheme
            {
                ForegroundColorKey = "ctaSecondaryPressedForegroundColor",
                BackgroundColorKey = "ctaSecondaryPressedBackgroundColor",
                BorderColorKey = "ctaSecondaryPressedBorderColor",
            },
        },
    };

    /// <summary>
    /// Sell's keys, including buttonShadowColor in each state, in the Small layout it shares with
    /// SmallBuy: height 32, font 13, margin 8, no gradient flag and no gradient keys.
    /// </summary>
    public static ButtonScheme SmallSell { get; } = new ButtonScheme
    {
        CornerRadius = int.MaxValue,
        BorderWidth = 0,
        Height = 32,
        Font = "Dormetix-Medium",
        FontSize = 13,
        TitleHorizontalMargin = 8,
        ButtonColorScheme = new Dictionary<ButtonState, ButtonColorScheme>
        {
            [ButtonState.Normal] = new ButtonColorScheme
            {
                ForegroundColorKey = "sellPrimaryForegroundColor",
                BackgroundColorKey = "sellPrimaryBackgroundColor",
                ShadowColorKey = "buttonShadowColor"
            },
            [ButtonState.Disabled] = new ButtonColorScheme
            {
                ForegroundColorKey = "buySellPrimaryDisabledForegroundColor",
                BackgroundColorKey = "buySellPrimaryDisabledBackgroundColor",
                ShadowColorKey = "buttonShadowColor"
            },
            [ButtonState.Pressed] = new ButtonColorScheme
            {
                ForegroundColorKey = "sellPrimaryPressedForegroundColor",
                BackgroundColorKey = "sellPrimaryPressedBackgroundColor",
                ShadowColorKey = "buttonShadowColor"
            },
        },
    };

    /// <summary>
    /// An underlined text style, 25 high with a 14 regular font and no title margin, using its own
    /// smallTextButton keys. TextButton has the same underline and margin with height 32 and font
    /// 16.
    /// </summary>
    public static ButtonScheme SmallTextButton { get; } = new ButtonScheme
    {
        Height = 25,
        Font = "Dormetix-Regular",
        FontSize = 14,
        TitleHorizontalMargin = 0,
        HasUnderline = true,
        ButtonColorScheme = new Dictionary<ButtonState, ButtonColorScheme>
        {
            [ButtonState.Normal] = new ButtonColorScheme
            {
                ForegroundColorKey = "smallTextButtonForegroundColor",
            },
            [ButtonState.Disabled] = new ButtonColorScheme
            {
                ForegroundColorKey = "smallTextButtonDisabledForegroundColor",
            },
            [ButtonState.Pressed] = new ButtonColorScheme
            {
                ForegroundColorKey = "smallTextButtonPressedForegroundColor",
            },
        },
    };
    
    /// <summary>
    /// A text style with CornerRadius 0 and no border, 48 high with a 14 medium font and a 16
    /// margin. Only foreground keys are given, so no background key is set. The entries are written
    /// Normal, Pressed, Disabled, which has no effect on lookup by key. ReadDisclosure reuses the
    /// same three keys.
    /// </summary>
    public static ButtonScheme Snackbar { get; } = new ButtonScheme
    {
        CornerRadius = 0,
        BorderWidth = 0,
        Font = "Dormetix-Medium",
        FontSize = 14,
        TitleHorizontalMargin = 16,
        Height = 48,
        ButtonColorScheme = new Dictionary<ButtonState, ButtonColorScheme>
        {
            [ButtonState.Normal] = new ButtonColorScheme
            {
                ForegroundColorKey = "snackbarButtonForegroundColor",
            },
            [ButtonState.Pressed] = new ButtonColorScheme
            {
                ForegroundColorKey = "snackbarButtonPressedForegroundColor",
            },
            [ButtonState.Disabled] = new ButtonColorScheme
            {
                ForegroundColorKey = "snackbarButtonDisabledForegroundColor",
            },
        },
    };
    
    /// <summary>
    /// A tall outlined style: height 72, CornerRadius 4, BorderWidth 1, a 17 regular font, a left
    /// 24 by 24 icon and a title margin of 32, the largest in this class. In each state the border
    /// key equals the text key. Disabled and Pressed share text, border and background keys but
    /// differ in the icon: Disabled keeps iconColor from Normal, while Pressed uses
    /// iconPressedColor.
    /// </summary>
    public static ButtonScheme Support { get; } = new ButtonScheme
    {
        CornerRadius = 4,
        BorderWidth = 1,
        Height = 72,
        Font = "Dormetix-Regular",
        FontSize = 17,
        TitleHorizontalMargin = 32,
        IconToTitleMargin = 12,
        IconHeight = 24,
        IconWidth = 24,
        IconPosition = IconPosition.Left,
        ButtonColorScheme = new Dictionary<ButtonState, ButtonColorScheme>
        {
            [ButtonState.Normal] = new ButtonColorScheme
            {
                ForegroundColorKey = "highEmphasisTextColor",
                BackgroundColorKey = "primaryBackgroundColor",
                BorderColorKey = "highEmphasisTextColor",
                IconColorKey = "iconColor"
            },
            [ButtonState.Disabled] = new ButtonColorScheme
            {
                ForegroundColorKey = "mediumEmphasisTextColor",
                BackgroundColorKey = "primaryBackgroundColor",
                BorderColorKey = "mediumEmphasisTextColor",
                IconColorKey = "iconColor"
            },
            [ButtonState.Pressed] = new ButtonColorScheme
            {
                ForegroundColorKey = "mediumEmphasisTextColor",
                BackgroundColorKey = "primaryBackgroundColor",
                BorderColorKey = "mediumEmphasisTextColor",
                IconColorKey = "iconPressedColor"
            },
        },
    };
    
    /// <summary>
    /// An outlined style with CornerRadius 4, where every other call-to-action scheme here uses
    /// int.MaxValue. It has BorderWidth 1, height 25, a 13 regular font and an 8 margin, and uses
    /// its own ctaTertiary keys for text, background and border in each state.
    /// </summary>
    public static ButtonScheme TertiaryCallToAction { get; } = new ButtonScheme
    {
        CornerRadius = 4,
        BorderWidth = 1,
        Height = 25,
        Font = "Dormetix-Regular",
        FontSize = 13,
        TitleHorizontalMargin = 8,
        ButtonColorScheme = new Dictionary<ButtonState, ButtonColorScheme>
        {
            [ButtonState.Normal] = new ButtonColorScheme
            {
                ForegroundColorKey = "ctaTertiaryForegroundColor",
                BackgroundColorKey = "ctaTertiaryBackgroundColor",
                BorderColorKey = "ctaTertiaryBorderColor"
            },
            [ButtonState.Disabled] = new ButtonColorScheme
            {
                ForegroundColorKey = "ctaTertiaryDisabledForegroundColor",
                BackgroundColorKey = "ctaTertiaryDisabledBackgroundColor",
                BorderColorKey = "ctaTertiaryDisabledBorderColor"
            },
            [ButtonState.Pressed] = new ButtonColorScheme
            {
                ForegroundColorKey = "ctaTertiaryPressedForegroundColor",
                BackgroundColorKey = "ctaTertiaryPressedBackgroundColor",
                BorderColorKey = "ctaTertiaryPressedBorderColor"
            },
        },
    };
    
    /// <summary>
    /// An underlined text style, 32 high with a 16 regular font and no title margin, using the
    /// textButton keys. NotificationOpt.SkipNotificationForNow reuses its disabled and pressed keys
    /// but sets HasUnderline to false and has its own normal key.
    /// </summary>
    public static ButtonScheme TextButton { get; } = new ButtonScheme
    {
        Height = 32,
        Font = "Dormetix-Regular",
        FontSize = 16,
        TitleHorizontalMargin = 0,
        HasUnderline = true,
        ButtonColorScheme = new Dictionary<ButtonState, ButtonColorScheme>
        {
            [ButtonState.Normal] = new ButtonColorScheme
            {
                ForegroundColorKey = "textButtonForegroundColor"
            },
            [ButtonState.Disabled] = new ButtonColorScheme
            {
                ForegroundColorKey = "textButtonDisabledForegroundColor"
            },
            [ButtonState.Pressed] = new ButtonColorScheme
            {
                ForegroundColorKey = "textButtonPressedForegroundColor"
            },
        },
    };
    
    /// <summary>
    /// Unlike TextButton, this sets no underline. Height is 44 and the font is Dormetix-Medium.
    /// </summary>
    public static ButtonScheme PlainTextButton { get; } = new ButtonScheme
    {
        Height = 44,
        Font = "Dormetix-Medium",
        FontSize = 16,
        TitleHorizontalMargin = 0,
        ButtonColorScheme = new Dictionary<ButtonState, ButtonColorScheme>
        {
            [ButtonState.Normal] = new ButtonColorScheme
            {
                ForegroundColorKey = "plainTextButtonForegroundColor"
            },
            [ButtonState.Disabled] = new ButtonColorScheme
            {
                ForegroundColorKey = "plainTextButtonDisabledForegroundColor"
            },
            [ButtonState.Pressed] = new ButtonColorScheme
            {
                ForegroundColorKey = "plainTextButtonPressedForegroundColor"
            },
        },
    };

    /// <summary>
    /// A fixed 60 by 25 size with CornerRadius 8, the only radius of 8 here, and a title margin of
    /// 4, the smallest nonzero margin in this class. All three states are identical, pairing a
    /// dedicated background key with ctaPrimaryForegroundColor, so pressing or disabling changes no
    /// key. BorderWidth is not set.
    /// </summary>
    public static ButtonScheme UnreadSecureMessages { get; } = new ButtonScheme
    {
        Height = 25,
        Width = 60,
        Font = "Dormetix-Medium",
        FontSize = 16,
        TitleHorizontalMargin = 4,
        CornerRadius = 8,
        ButtonColorScheme = new Dictionary<ButtonState, ButtonColorScheme>
        {
            [ButtonState.Normal] = new ButtonColorScheme
            {
                BackgroundColorKey = "secureMessagesUnreadMessagesButtonBackgroundColor",
                ForegroundColorKey = "ctaPrimaryForegroundColor"
            },
            [ButtonState.Disabled] = new ButtonColorScheme
            {
                BackgroundColorKey = "secureMessagesUnreadMessagesButtonBackgroundColor",
                ForegroundColorKey = "ctaPrimaryForegroundColor"
            },
            [ButtonState.Pressed] = new ButtonColorScheme
            {
                BackgroundColorKey = "secureMessagesUnreadMessagesButtonBackgroundColor",
                ForegroundColorKey = "ctaPrimaryForegroundColor"
            },
        },
    };

    /// <summary>
    /// An outlined style with CornerRadius 4 and BorderWidth 1. It allows up to 5 title lines while
    /// Height stays 48, the same pairing as NotificationOpt.EnablePushNotification. Every state has
    /// the same three keys, so enabled, pressed and disabled give identical keys. Its background
    /// key comes from the secondary call to action.
    /// </summary>
    public static ButtonScheme WelcomeScreenDisclaimer { get; } = new ButtonScheme
    {
        CornerRadius = 4,
        BorderWidth = 1,
        Height = 48,
        Font = "Dormetix-Regular",
        FontSize = 14,
        TitleHorizontalMargin = 16,
        MaxNumberOfLines = 5,
        ButtonColorScheme = new Dictionary<ButtonState, ButtonColorScheme>
        {
            [ButtonState.Normal] = new ButtonColorScheme
            {
                ForegroundColorKey = "highEmphasisTextColor",
                BackgroundColorKey = "ctaSecondaryBackgroundColor",
                BorderColorKey = "highEmphasisTextColor"
            },
            [ButtonState.Disabled] = new ButtonColorScheme
            {
                ForegroundColorKey = "highEmphasisTextColor",
                BackgroundColorKey = "ctaSecondaryBackgroundColor",
                BorderColorKey = "highEmphasisTextColor"
            },
            [ButtonState.Pressed] = new ButtonColorScheme
            {
                ForegroundColorKey = "highEmphasisTextColor",
                BackgroundColorKey = "ctaSecondaryBackgroundColor",
                BorderColorKey = "highEmphasisTextColor"
            },
        },
    };

    /// <summary>
    /// Callers reach this group as ButtonSchemes.AccountList.AddAccount. As a nested static class
    /// it is initialized on its own, apart from the outer class's initializers.
    /// </summary>
    public static class AccountList
    {
        /// <summary>
        /// The 48-high, borderless pill layout of PrimaryCallToAction with a 16 font and margin,
        /// but no gradient flag. It uses its own accountListAddAccountButton keys in each state.
        /// </summary>
        public static ButtonScheme AddAccount { get; } = new ButtonScheme
        {
            CornerRadius = int.MaxValue,
            BorderWidth = 0,
            Height = 48,
            Font = "Dormetix-Medium",
            FontSize = 16,
            TitleHorizontalMargin = 16,
            ButtonColorScheme = new Dictionary<ButtonState, ButtonColorScheme>
            {
                [ButtonState.Normal] = new ButtonColorScheme
                {
                    ForegroundColorKey = "accountListAddAccountButtonForegroundColor",
                    BackgroundColorKey = "accountListAddAccountButtonBackgroundColor",
                },
                [ButtonState.Disabled] = new ButtonColorScheme
                {
                    ForegroundColorKey = "accountListAddAccountButtonDisabledForegroundColor",
                    BackgroundColorKey = "accountListAddAccountButtonDisabledBackgroundColor",
                },
                [ButtonState.Pressed] = new ButtonColorScheme
                {
                    ForegroundColorKey = "accountListAddAccountButtonPressedForegroundColor",
                    BackgroundColorKey = "accountListAddAccountButtonPressedBackgroundColor",
                },
            },
        };
    }
    
    /// <summary>
    /// Groups EnablePushNotification and SkipNotificationForNow under
    /// ButtonSchemes.NotificationOpt. Its initializers run when this nested type is initialized,
    /// separately from the outer class.
    /// </summary>
    public static class NotificationOpt
    {
        /// <summary>
        /// A 48-high pill that allows up to 5 title lines. Normal uses its own
        /// notificationOptEnableButton keys. Disabled and Pressed are identical, both pairing
        /// highEmphasisTextColor with ctaPrimaryBackgroundColor, so pressing gives the same keys as
        /// disabling.
        /// </summary>
        public static ButtonScheme EnablePushNotification { get; } = new ButtonScheme
        {
            CornerRadius = int.MaxValue,
            BorderWidth = 0,
            Height = 48,
            Font = "Dormetix-Medium",
            FontSize = 16,
            TitleHorizontalMargin = 16,
            MaxNumberOfLines = 5,
            ButtonColorScheme = new Dictionary<ButtonState, ButtonColorScheme>
            {
                [ButtonState.Normal] = new ButtonColorScheme
                {
                    ForegroundColorKey = "notificationOptEnableButtonBackgroundTextColor",
                    BackgroundColorKey = "notificationOptEnableButtonBackgroundColor",
                },
                [ButtonState.Disabled] = new ButtonColorScheme
                {
                    ForegroundColorKey = "highEmphasisTextColor",
                    BackgroundColorKey = "ctaPrimaryBackgroundColor",
                },
                [ButtonState.Pressed] = new ButtonColorScheme
                {
                    ForegroundColorKey = "highEmphasisTextColor",
                    BackgroundColorKey = "ctaPrimaryBackgroundColor",
                },
            },
        };
        
        /// <summary>
        /// A text style, 32 high with a 14 medium font and no margin. It is the only scheme here
        /// that sets HasUnderline to false explicitly. Normal has its own key; Disabled and Pressed
        /// reuse TextButton's textButtonDisabledForegroundColor and
        /// textButtonPressedForegroundColor.
        /// </summary>
        public static ButtonScheme SkipNotificationForNow { get; } = new ButtonScheme
        {
            Height = 32,
            Font = "Dormetix-Medium",
            FontSize = 14,
            TitleHorizontalMargin = 0,
            HasUnderline = false,
            ButtonColorScheme = new Dictionary<ButtonState, ButtonColorScheme>
            {
                [ButtonState.Normal] = new ButtonColorScheme
                {
                    ForegroundColorKey = "notificationOptSKipNowButtonTextColor"
                },
                [ButtonState.Disabled] = new ButtonColorScheme
                {
                    ForegroundColorKey = "textButtonDisabledForegroundColor"
                },
                [ButtonState.Pressed] = new ButtonColorScheme
                {
                    ForegroundColorKey = "textButtonPressedForegroundColor"
                },
            },
        };
    }
    
    /// <summary>
    /// Groups two pills and one underlined text style under ButtonSchemes.PromoScreen. They use
    /// title margins of 8 and 0, while the top-level full-size pills use 16.
    /// </summary>
    public static class PromoScreen
    {
        /// <summary>
        /// A 48-high pill whose background key, promoScreenSecondaryColor, is the same in all three
        /// states. Only the foreground changes: promoScreenButtonDisabledColor when disabled and
        /// promoScreenButtonPressedColor when pressed. ReadMore uses the same background key as its
        /// text color.
        /// </summary>
        public static ButtonScheme StartInvesting { get; } = new ButtonScheme
        {
            CornerRadius = int.MaxValue,
            BorderWidth = 0,
            Height = 48,
            Font = "Dormetix-Medium",
            FontSize = 16,
            TitleHorizontalMargin = 8,
            ButtonColorScheme = new Dictionary<ButtonState, ButtonColorScheme>
            {
                [ButtonState.Normal] = new ButtonColorScheme
                {
                    ForegroundColorKey = "promoScreenPrimaryColor",
                    BackgroundColorKey = "promoScreenSecondaryColor"
                },
                [ButtonState.Disabled] = new ButtonColorScheme
                {
                    ForegroundColorKey = "promoScreenButtonDisabledColor",
                    BackgroundColorKey = "promoScreenSecondaryColor"
                },
                [ButtonState.Pressed] = new ButtonColorScheme
                {
                    ForegroundColorKey = "promoScreenButtonPressedColor",
                    BackgroundColorKey = "promoScreenSecondaryColor"
                },
            },
        };

        /// <summary>
        /// An underlined text style with TextButton's height, margin and font size but a medium
        /// font instead of regular. It names no background key. Its three foreground keys are the
        /// promo keys also used by StartInvesting, so the two share their disabled and pressed
        /// foreground keys.
        /// </summary>
        public static ButtonScheme ReadMore { get; } = new ButtonScheme
        {
            Height = 32,
            Font = "Dormetix-Medium",
            FontSize = 16,
            TitleHorizontalMargin = 0,
            HasUnderline = true,
            ButtonColorScheme = new Dictionary<ButtonState, ButtonColorScheme>
            {
                [ButtonState.Normal] = new ButtonColorScheme
                {
                    ForegroundColorKey = "promoScreenSecondaryColor"
                },
                [ButtonState.Disabled] = new ButtonColorScheme
                {
                    ForegroundColorKey = "promoScreenButtonDisabledColor"
                },
                [ButtonState.Pressed] = new ButtonColorScheme
                {
                    ForegroundColorKey = "promoScreenButtonPressedColor"
                },
            },
        };

        /// <summary>
        /// A 48-high pill that mixes key families. Normal pairs
        /// promoScreenObsaToOneActionButtonColor as background with LoginAndTipsButton's normal
        /// foreground key, and Pressed takes both of LoginAndTipsButton's pressed keys. Disabled
        /// pairs promoScreenButtonDisabledColor text with LoginAndTipsButton's disabled background
        /// key.
        /// </summary>
        public static ButtonScheme OpenAccount { get; } = new ButtonScheme
        {
            CornerRadius = int.MaxValue,
            BorderWidth = 0,
            Height = 48,
            Font = "Dormetix-Medium",
            FontSize = 16,
            TitleHorizontalMargin = 8,
            ButtonColorScheme = new Dictionary<ButtonState, ButtonColorScheme>
            {
                [ButtonState.Normal] = new ButtonColorScheme
                {
                    ForegroundColorKey = "loginAndTipsCtaPrimaryForegroundColor",
                    BackgroundColorKey = "promoScreenObsaToOneActionButtonColor"
                },
                [ButtonState.Disabled] = new ButtonColorScheme
                {
                    ForegroundColorKey = "promoScreenButtonDisabledColor",
                    BackgroundColorKey = "loginAndTipsCtaPrimaryDisabledBackgroundColor"
                },
                [ButtonState.Pressed] = new ButtonColorScheme
                {
                    ForegroundColorKey = "loginAndTipsCtaPrimaryPressedForegroundColor",
                    BackgroundColorKey = "loginAndTipsCtaPrimaryPressedBackgroundColor"
                },
            },
        };
    }
    
    /// <summary>
    /// Holds a single scheme, reached as ButtonSchemes.ObsaToOne.CloseIconButton. Like the other
    /// nested groups, it is initialized separately from the outer class.
    /// </summary>
    public static class ObsaToOne
    {
        /// <summary>
        /// An icon-only style with CornerRadius 0 and a 24 by 24 icon in a 48 by 48 frame, the same
        /// layout as ImageButton. All three states use lightThemeImageBackgroundColor for the icon,
        /// so pressing or disabling changes no key; no other scheme here names that key. The
        /// entries are written Normal, Pressed, Disabled.
        /// </summary>
        public static ButtonScheme CloseIconButton { get; } = new ButtonScheme
        {
            CornerRadius = 0,
            BorderWidth = 0,
            Height = 48,
            Width = 48,
            IconHeight = 24,
            IconWidth = 24,
            IconOnly = true,
            ButtonColorScheme = new Dictionary<ButtonState, ButtonColorScheme>
            {
                [ButtonState.Normal] = new ButtonColorScheme
                {
                    IconColorKey = "lightThemeImageBackgroundColor"
                },
                [ButtonState.Pressed] = new ButtonColorScheme
                {
                    IconColorKey = "lightThemeImageBackgroundColor"
                },
                [ButtonState.Disabled] = new ButtonColorScheme
                {
                    IconColorKey = "lightThemeImageBackgroundColor"
                },
            },
        };
    }
}

namespace FenvaRex.Mobile.Core.Enums.UILibrary.Styles;

public enum ButtonStyle
{
    /// <summary>
    /// Style names are referenced across the UI, so renaming or removing one affects every screen
    /// that uses it. Buy and Sell each have a Small variant. The CallToAction styles come in
    /// primary, secondary, tertiary, negative, small and mini forms.
    /// </summary>
    AccountListAddAccount,
    AccountOptions,
    BiometricsImageButton,
    BothBiometricsImageButton,
    Buy,
    CircleButton,
    CorporateActionLinkImageButton,
    CountriesCloseImageButton,
    ExtendedFloatingActionButton,
    FloatingActionButton,
    FooterButtonWithImageOnTheRight,
    ImageAboveTextButton,
    ImageButton,
    ImageNextToTextButton,
    LinkedAccountsCloseImageButton,
    LoginAndTipsButton,
    LoginButton,
    LoginSegment,
    MarketsCircleButton,
    MiniErrorSecondaryCallToAction,
    MiniPrimaryCallToAction,
    MiniSecondaryCallToAction,
    NegativeCallToAction,
    NotificationOptEnablePushNotification,
    NotificationOptSkipNotificationForNow,
    OptionImageButton,
    PlainTextButton,
    PrimaryCallToAction,
    PromoScreenOpenAccount,
    PromoScreenReadMore,
    PromoScreenStartInvesting,
    QuickTradePrimaryCallToAction,
    ReadDisclosure,
    SecondaryCallToAction,
    Sell,
    SmallBuy,
    SmallPrimaryCallToAction,
    SmallSecondaryCallToAction,
    SmallSell,
    SmallTextButton,
    Snackbar,
    ObsaToOneCloseIconButton,
    Support,
    TertiaryCallToAction,
    TextButton,
    UnreadSecureMessages,
    WelcomeScreenDisclaimer,
    OutlinedRoundedCornersWithBorder,
    FilledRoundedCornerDisabledWhileSelected
}

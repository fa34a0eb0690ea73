namespace FenvaRex.Mobile.Core.Localization
{
    /// <summary>
    /// Keys of the localized texts the trade and order confirmations show.
    /// </summary>
    public static class TradingTranslationKeys
    {
        public const string OrderUpdatedConfirmationMessage = "OrderHasBeenUpdatedSnackbarMessage";

        public const string TradeUpdatedConfirmationMessage = "PositionHasBeenUpdatedSnackbarMessage";
    }
}

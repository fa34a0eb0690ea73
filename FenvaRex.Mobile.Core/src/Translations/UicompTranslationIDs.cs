namespace FenvaRex.Mobile.Core.Translations
{
    /// <summary>
    /// Keys of the texts the UI components show.
    /// </summary>
    public static class UicompTranslationIDs
    {
        public static class Snackbar
        {
            public const string CryptoMarketOrderPlaced = "SnackbarCryptoMarketOrderPlaced";
        }
    }
}

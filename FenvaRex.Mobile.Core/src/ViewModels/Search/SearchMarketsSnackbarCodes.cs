namespace FenvaRex.Mobile.Core.ViewModels.Search
{
    /// <summary>
    /// Keys of the snackbars the markets search shows.
    /// </summary>
    public static class SearchMarketsSnackbarCodes
    {
        public const string AddWatchlistErrorSnackbarToken = nameof(AddWatchlistErrorSnackbarToken);
        public const string WatchlistMarketLimitExceededWarningBarToken = nameof(WatchlistMarketLimitExceededWarningBarToken);
        public const string AddPriceAlertSuccessfulSnackbarToken = nameof(AddPriceAlertSuccessfulSnackbarToken);
    }
}

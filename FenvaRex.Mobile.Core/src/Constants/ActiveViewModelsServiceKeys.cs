namespace FenvaRex.Mobile.Core.Constants
{
    /// <summary>
    /// Keys of the snackbars a screen asks dismissed.
    /// </summary>
    public static class ActiveViewModelsServiceKeys
    {
        public const string MarketSearch = nameof(MarketSearch);
    }
}

namespace FenvaRex.Mobile.Core.Resouces
{
    /// <summary>
    /// Keys of the localized texts the price alert actions show.
    /// </summary>
    public static class TranslationKeys
    {
        public const string PriceAlertLimitReached = "PriceAlertLimitReached";
    }
}

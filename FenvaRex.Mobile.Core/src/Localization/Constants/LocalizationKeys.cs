namespace FenvaRex.Mobile.Core.Localization.Constants
{
    /// <summary>
    /// Keys of the texts the order summaries show.
    /// </summary>
    public static class LocalizationKeys
    {
        public const string OrderConfirmationEstimatedValueLabel = "OrderConfirmationEstimatedValueLabel";

        public const string OrderConfirmationTotalValueLabel = "OrderConfirmationTotalValueLabel";

        public const string OrderConfirmationFeesLabel = "OrderConfirmationFeesLabel";
    }
}

namespace FenvaRex.Mobile.Core.Localization.Interfaces
{
    /// <summary>
    /// Keys of the texts that the validators' messages read.
    /// </summary>
    public static class LetterNames
    {
        public const string priceAlert_Form_ExpiryNotification_Error_Message = "PriceAlertFormExpiryNotificationErrorMessage";
    }
}

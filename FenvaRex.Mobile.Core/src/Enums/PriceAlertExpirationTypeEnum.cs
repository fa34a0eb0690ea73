namespace FenvaRex.Mobile.Core.Enums
{
    /// <summary>
    /// How a price alert expires: when cancelled, or on a date.
    /// </summary>
    public enum PriceAlertExpirationTypeEnum
    {
        GTC,
        Date
    }
}

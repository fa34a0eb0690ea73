namespace FenvaRex.Mobile.Core.Enums.GetShareDealingAccount
{
    /// <summary>
    /// Section of a promo screen an item belongs to; it picks the item's image and margins.
    /// </summary>
    public enum PromoScreenSection
    {
        FenvaRex,
        Gain,
        ObsaToOne,
        ShareDealing,
        SharesIsa,
        Record,
        Whatever,
        Excited
    }
}

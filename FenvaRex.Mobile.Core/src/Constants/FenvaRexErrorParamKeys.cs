namespace FenvaRex.Mobile.Core.Constants
{
    /// <summary>
    /// The keys of the context a failure carries in its data (the account, the asset and the quantity it was for).
    /// </summary>
    public static class FenvaRexErrorParamKeys
    {
        public const string TradingAccountId = "TradingAccountId";
        public const string AssetId = "AssetId";
        public const string Quantity = "Quantity";
    }
}

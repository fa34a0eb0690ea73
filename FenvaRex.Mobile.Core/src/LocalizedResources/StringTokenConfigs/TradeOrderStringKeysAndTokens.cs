using FenvaRex.Mobile.Core.Localization;

namespace FenvaRex.Mobile.Core.LocalizedResources.StringTokenConfigs
{
    /// <summary>
    /// The trade and order texts read by key (the key itself when the resources lack it).
    /// </summary>
    public static class TradeOrderStringKeysAndTokens
    {
        public static string CryptoCurrencyValue => AppResources.ResourceManager.GetString(nameof(CryptoCurrencyValue), AppResources.Culture) ?? nameof(CryptoCurrencyValue);
    }
}

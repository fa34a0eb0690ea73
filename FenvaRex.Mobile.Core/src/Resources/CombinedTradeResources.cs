using FenvaRex.Mobile.Core.Localization;

namespace FenvaRex.Mobile.Core.Resources
{
    /// <summary>
    /// The trade texts the signal menu reads by name.
    /// </summary>
    public static class CombinedTradeResources
    {
        public static string Signal_PlaceTrade_Label => Get(nameof(Signal_PlaceTrade_Label));

        public static string Signal_OpenChart_Label => Get(nameof(Signal_OpenChart_Label));

        private static string Get(string key) => AppResources.ResourceManager.GetString(key, AppResources.Culture) ?? key;
    }
}

using FenvaRex.Mobile.Core.Localization;

namespace FenvaRex.Mobile.Core.PresentationObjects.Portfolio
{
    /// <summary>
    /// The texts the portfolio summaries read by name (the name itself when the resources lack it).
    /// </summary>
    public static class Resources
    {
        public static string current_value => Get(nameof(current_value));

        public static string cfd_estimate => Get(nameof(cfd_estimate));

        public static string trade_no => Get(nameof(trade_no));

        private static string Get(string name) => AppResources.ResourceManager.GetString(name, AppResources.Culture) ?? name;
    }
}

using FenvaRex.Mobile.Core.Localization;

namespace FenvaRex.Mobile.Core
{
    /// <summary>
    /// The app's texts in the current language, each under its resource name (the name itself when the resources lack it).
    /// </summary>
    public static class TextResources
    {
        public static string MenuAccountDetails_LN_Caption => Get(nameof(MenuAccountDetails_LN_Caption));

        private static string Get(string name) => AppResources.ResourceManager.GetString(name) ?? name;
    }
}

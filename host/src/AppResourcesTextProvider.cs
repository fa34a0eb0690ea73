using FenvaRex.Mobile.Core.Localization;
using MvvmCross.Localization;

namespace FenvaRex.Host
{
    /// <summary>
    /// The app's strings from the Core's AppResources; a missing key reads as the key.
    /// </summary>
    public class AppResourcesTextProvider : IMvxTextProvider
    {
        public string GetText(string namespaceKey, string typeKey, string name) =>
            AppResources.ResourceManager.GetString(name, AppResources.Culture) ?? name;
    }
}

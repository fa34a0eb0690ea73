using System.Threading.Tasks;
using Xamarin.Essentials;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Services.Device
{
    public partial class DeviceUtilitiesService : Interfaces.IDeviceUtilitiesService
    {
        /// <summary>
        /// Whether some app on the device can open the URL; an empty URL cannot be opened.
        /// </summary>
        public Task<bool> CanOpenUrl(string url)
        {
            if (string.IsNullOrWhiteSpace(url))
            {
                return Task.FromResult(false);
            }

            return Launcher.CanOpenAsync(url);
        }

        /// <summary>
        /// Opens the URL with the app the device picks; an empty URL is ignored.
        /// </summary>
        public Task OpenUrl(string url)
        {
            if (string.IsNullOrWhiteSpace(url))
            {
                return Task.CompletedTask;
            }

            return Launcher.OpenAsync(url);
        }
    }
}

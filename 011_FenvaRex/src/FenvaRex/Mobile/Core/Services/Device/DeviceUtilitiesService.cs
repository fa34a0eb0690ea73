using Xamarin.Essentials;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Services.Device
{
    public partial class DeviceUtilitiesService : Interfaces.IDeviceUtilitiesService
    {
    }
}

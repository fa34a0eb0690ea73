/*
 * Extends the time-ago base with a third injected service, a device-info service, which its own
 * Inject overload stores alongside the base's two services.
 */
using FenvaRex.Mobile.Core.Converters.News.Abstractions;
using FenvaRex.Mobile.Core.Services.Device.Interfaces;
using FenvaRex.Mobile.Core.Common.Interfaces;

namespace FenvaRex.Mobile.Core.Converters.News
{
    public class ArticleDateTimeToStringConverter : DateTimeToTimeAgoStringConvert, IInjector<IDeviceInfoService>
    {
        IDeviceInfoService _deviceInfoService;

        public void Inject(IDeviceInfoService service)
        {
            _deviceInfoService = service;
        }
    }
}

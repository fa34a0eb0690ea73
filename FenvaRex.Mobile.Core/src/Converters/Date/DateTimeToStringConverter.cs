/*
 * Converter from DateTime to string that receives a device-info service through IInjector. Inject
 * stores the service in a private field.
 */
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Services.Device.Interfaces;

using MvvmCross.Converters;
using System;

namespace FenvaRex.Mobile.Core.Converters.Date
{
    public class DateTimeToStringConverter : MvxValueConverter<DateTime, string>, IInjector<IDeviceInfoService>
    {
        private IDeviceInfoService _deviceInfoService;

        public void Inject(IDeviceInfoService service)
        {
            _deviceInfoService = service;
        }
    }
}

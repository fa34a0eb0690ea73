/*
 * Converter from a nullable DateTime to a string that receives a device-info service through
 * IInjector. Inject keeps the service in a private field.
 */
using MvvmCross.Converters;
using System;

using FenvaRex.Mobile.Core.Services.Device.Interfaces;
using FenvaRex.Mobile.Core.Common.Interfaces;
using Humanizer;
using FenvaRex.Mobile.Core.Enums;

namespace FenvaRex.Mobile.Core.Converters.Order
{
    public class ExpirationDateToStringConverter : MvxValueConverter<DateTime?, string>, IInjector<IDeviceInfoService>
    {
        private IDeviceInfoService _deviceInfoService;

        public void Inject(IDeviceInfoService service)
        {
            _deviceInfoService = service;
        }
    }
}

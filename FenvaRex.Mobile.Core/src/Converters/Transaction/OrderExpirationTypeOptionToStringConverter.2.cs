/*
 * Formats an order's expiry for display. Both services arrive through the Inject methods rather
 * than the constructor, so each must be injected before Convert runs.
 */
using System.Globalization;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Options;
using FenvaRex.Mobile.Core.Services.Device.Interfaces;
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Core.Converters.Transaction;

public class OrderExpirationTypeOptionToStringConverter : MvxValueConverter<OrderExpirationTypeOption, string>, IInjector<ILocalizationProvider>, IInjector<IDeviceInfoService>
{
    private ILocalizationProvider _localizationProvider;
    private IDeviceInfoService _deviceInfoService;

    public void Inject(ILocalizationProvider service)
    {
        _localizationProvider = service;
    }

    public void Inject(IDeviceInfoService service)
    {
        _deviceInfoService = service;
    }

    protected override string Convert(OrderExpirationTypeOption value, Type targetType, object parameter, CultureInfo culture)
    {
        // Checked first, so a cancelled order shows the localized word even if it has an expiry
        // date.
        if (value.ExpiryType == OrderApplicability.Cancelled)
        {
            return _localizationProvider["Cancelled"];
        }

        if (value.ExpiryDateTimeUtc == null)
        {
            // Returns null, not an empty string, when there is no date.
            return null;
        }

        // The UTC expiry is shifted to local time and formatted using the device's 12-hour
        // setting.
        return value.ExpiryDateTimeUtc
            .Value
            .ToLocalTime()
            .ToGeneralShortDate(_deviceInfoService.Is12HourFormatEnabled);
    }
}

/*
 * MvvmCross value converter from an OrderExpirationTypeOption to a string. It receives a
 * localization provider and a device info service through two Inject overloads, and the compiler
 * picks one by the argument's type.
 */
using MvvmCross.Converters;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Options;
using FenvaRex.Mobile.Core.Services.Device.Interfaces;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Metrics.Interfaces;

namespace FenvaRex.Mobile.Core.Converters.Transaction
{
	public class OrderExpirationTypeOptionToStringConverter :
		MvxValueConverter<OrderExpirationTypeOption, string>,
		IInjector<ILocalizationProvider>,
		IInjector<IDeviceInfoService>
	{
		public void Inject(ILocalizationProvider service)
		{
		}

		public void Inject(IDeviceInfoService service)
		{
		}
	}
}

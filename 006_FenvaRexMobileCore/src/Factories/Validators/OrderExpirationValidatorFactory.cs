using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Factories.Validators.Abstractions;
using FenvaRex.Mobile.Core.Factories.Validators.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Models.Preferences.AlertsSettings;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Factories.Validators
{
	[SingleInstanceIoCRegistration(beRegisteredLazily: false)]
	public class OrderExpirationValidatorFactory : ValidatorFactory, IOrderExpirationValidatorFactory
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OrderExpirationValidatorFactory(ILocalizationProvider localizationProvider)
			: base(localizationProvider)
		{
		}

		Dictionary<string, string> ErrorMessages
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				// Builds a new dictionary on every read; the error is keyed by the alerts-enabled
				// property name.
				return new Dictionary<string, string>() {
					{ nameof(AlertsSettingsPreferences.IsAlertsEnabled), LocalizationProvider.GetLetterByKey("OrderForm_ExpiryNotificationRequired_Error") }
				};
			}
		}
	}
}

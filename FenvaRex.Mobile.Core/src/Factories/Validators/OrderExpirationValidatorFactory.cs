/*
 * Builds the validator for an order's expiry settings with localized messages: Create takes a
 * fresh map from property name to message, adds the past-date text, and passes the map to one of
 * two domain validators.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Domain.Validators.Order;
using FenvaRex.Mobile.Core.Factories.Validators.Abstractions;
using FenvaRex.Mobile.Core.Factories.Validators.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Models.Preferences.AlertsSettings;
using FluentValidation;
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

		/// <summary>
		/// With the date check, a "good till date" expiry must lie ahead; without it, it must only be set.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public IValidator Create(bool dateTimeValidation = true)
		{
			// The getter builds a new dictionary on every read, so the entry added next stays with
			// this validator and never reaches another Create call.
			var errorMessages = ErrorMessages;
			errorMessages[nameof(IOrderExpirationProperties.ExpiryDateTimeUtc)] = LocalizationProvider["OrderExpirationValidatorDateIsInThePast"];
			return dateTimeValidation
				? new OrderExpirationDateValidator(errorMessages)
				: new OrderExpirationValidator(errorMessages);
		}

		/// <summary>
		/// Keys are property names taken with nameof, so they follow a rename of those properties;
		/// each value is the localized text for its key.
		/// </summary>
		Dictionary<string, string> ErrorMessages
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return new Dictionary<string, string>() {
					{ nameof(AlertsSettingsPreferences.IsAlertsEnabled), LocalizationProvider.GetLetterByKey("OrderForm_ExpiryNotificationRequired_Error") }
				};
			}
		}
	}
}

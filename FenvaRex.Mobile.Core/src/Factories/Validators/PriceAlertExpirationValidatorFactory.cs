/*
 * Builds the price alert expiration validator with localized error messages from the localization
 * provider held by the base factory. Each Create call gets its own message dictionary, so messages
 * set for one validator do not carry into another. The factory is registered as one eagerly
 * created instance.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Domain.Validators.Order;
using FluentValidation;
using FenvaRex.Mobile.Core.Factories.Validators.Abstractions;
using FenvaRex.Mobile.Core.Factories.Validators.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Factories.Validators
{
	[SingleInstanceIoCRegistration(beRegisteredLazily: false)]
	public class PriceAlertExpirationValidatorFactory : ValidatorFactory, IPriceAlertExpirationValidatorFactory
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PriceAlertExpirationValidatorFactory(ILocalizationProvider localizationProvider)
			: base(localizationProvider)
		{
		}

		/// <summary>
		/// A "good till date" alert's date must lie ahead.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public IValidator Create()
		{
			// ErrorMessages builds a new dictionary on each read, so the date entry is added to a
			// copy owned by this call, and the validator gets two entries.
			var errorMessages = ErrorMessages;
			errorMessages[nameof(IPriceAlertExpirationProperties.ExpiryDateTimeUtc)] = LocalizationProvider["PriceAlertExpirationValidatorDateIsInThePast"];
			return new PriceAlertExpirationValidator(errorMessages);
		}

		Dictionary<string, string> ErrorMessages
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				// Key is the name of the expiration type; the text comes from the localization
				// provider.
				return new Dictionary<string, string>() {
					{ nameof(ExpirationType), LocalizationProvider.GetLetterByKey(LetterNames.priceAlert_Form_ExpiryNotification_Error_Message) }
				};
			}
		}
	}
}

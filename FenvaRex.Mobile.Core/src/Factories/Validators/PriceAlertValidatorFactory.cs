using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Factories.Validators.Abstractions;
using FenvaRex.Mobile.Core.Factories.Validators.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FluentValidation;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Factories.Validators
{
	/// <summary>
	/// The details screen's validator: the alert's bound (the one set, else both: an alert needs a
	/// level) is a positive price; one rule set per bound, named after it.
	/// </summary>
	[SingleInstanceIoCRegistration(autoActivate: false)]
	public class PriceAlertValidatorFactory : ValidatorFactory, IPriceAlertValidatorFactory
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PriceAlertValidatorFactory(ILocalizationProvider localizationProvider)
			: base(localizationProvider)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IValidator<IPriceAlertDetailsViewModel> Create() => new PriceAlertDetailsValidator();

		private class PriceAlertDetailsValidator : AbstractValidator<IPriceAlertDetailsViewModel>
		{
			public PriceAlertDetailsValidator()
			{
				RuleSet(nameof(IPriceAlertDetailsViewModel.MinimumAlertValue), () =>
					RuleFor(details => details.MinimumAlertValue).NotNull().GreaterThan(0m).When(details => !details.MaximumAlertValue.HasValue));
				RuleSet(nameof(IPriceAlertDetailsViewModel.MaximumAlertValue), () =>
					RuleFor(details => details.MaximumAlertValue).NotNull().GreaterThan(0m).When(details => !details.MinimumAlertValue.HasValue));
			}
		}
	}
}

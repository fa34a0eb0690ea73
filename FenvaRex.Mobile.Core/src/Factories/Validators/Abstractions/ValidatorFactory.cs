/*
 * Base for validator factories that build localized error texts: the constructor stores the given
 * localization provider, which subclasses read when creating validators.
 */
using System.Runtime.CompilerServices;
using FluentValidation;
using FenvaRex.Mobile.Core.Localization.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.Validators.Abstractions
{
	public abstract class ValidatorFactory
	{
		protected readonly ILocalizationProvider LocalizationProvider;

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected ValidatorFactory(ILocalizationProvider localizationProvider)
		{
			LocalizationProvider = localizationProvider;
		}
	}
}

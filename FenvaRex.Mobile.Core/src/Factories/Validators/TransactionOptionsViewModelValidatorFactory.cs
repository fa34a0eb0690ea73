/*
 * Each Create call returns a new TransactionLimitOptionsValidator for transaction limit options,
 * and the factory keeps no state, so callers never share a validator through it. The constructor
 * takes no dependencies, so the container needs nothing else to build this factory.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Factories.Validators.Interfaces;
using FenvaRex.Mobile.Core.Validators;
using FenvaRex.Mobile.Core.Validators.TransactionOptions;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FluentValidation;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Factories.Validators
{
	/// <summary>
	/// Eager single-instance registration.
	/// </summary>
	[SingleInstanceIoCRegistration(beRegisteredLazily: false)]
	public class TransactionOptionsViewModelValidatorFactory : ITransactionOptionsViewModelValidatorFactory
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TransactionOptionsViewModelValidatorFactory()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IValidator<ITransactionLimitOptionsProperties> Create() => new TransactionLimitOptionsValidator();
	}
}

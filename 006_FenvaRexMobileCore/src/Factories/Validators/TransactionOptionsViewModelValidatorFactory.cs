using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Factories.Validators.Interfaces;
using FenvaRex.Mobile.Core.Validators;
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
	}
}

using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Factories.Validators.Interfaces;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Factories.Validators
{
	/// <summary>
	/// Registered once and eagerly, not lazily.
	/// </summary>
	[SingleInstanceIoCRegistration(beRegisteredLazily: false)]
	public class EditDeleteButtonStateCashEquityValidatorFactory : IEditDeleteButtonStateCashEquityValidatorFactory
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public EditDeleteButtonStateCashEquityValidatorFactory()
		{
		}
	}
}

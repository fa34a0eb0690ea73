/*
 * A Polly execution context that also carries a first-attempt flag, which callers can only set.
 */
using System.Net.Http;
using System.Runtime.CompilerServices;
using Polly;
using Refit;

namespace FenvaRex.Mobile.Core.Helpers
{
	public class CiPollyContext : Context
	{
		bool _isFirstAttempt;

		public bool IsFirstAttempt
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set => _isFirstAttempt = value;
		}
	}
}

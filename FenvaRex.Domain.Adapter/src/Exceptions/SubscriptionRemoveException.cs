using System;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Adapter.Exceptions
{
	/// <summary>
	/// Only the parameterless constructor exists, so this exception always carries the default
	/// message and no inner exception.
	/// </summary>
	public class SubscriptionRemoveException : Exception
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="SubscriptionRemoveException"/> class.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SubscriptionRemoveException()
		{
		}

		#endregion
	}
}

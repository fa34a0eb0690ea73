using System;

namespace FenvaRex.Domain.Adapter.Exceptions
{
	/// <summary>
	/// A state the app cannot go on from, such as a user with no trading account.
	/// </summary>
	public class CriticalException : Exception
	{
		public CriticalException(string message) : base(message)
		{
		}
	}
}

using System;

namespace FenvaRex.Domain.Adapter.Common.Exceptions
{
	/// <summary>
	/// A server response that cannot be turned into the domain model.
	/// </summary>
	public class MappingException : Exception
	{
		public MappingException(string message) : base(message)
		{
		}
	}
}

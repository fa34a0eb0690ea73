using System;
using System.Net;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Adapter.Common
{
	/// <summary>
	/// Responses are immutable: the fields are readonly and every property has only a getter.
	/// Value, error and status travel together as one object.
	/// </summary>
	public class Response<TValue>
	{
		#region Fields

		private readonly TValue _value;
		private readonly Exception _exception;
		/// <summary>
		/// If the caller passes only a value, exceptionCode is default(HttpStatusCode). That is
		/// numeric 0, which is not a real HTTP status. In the same case the exception is null.
		/// </summary>
		private readonly HttpStatusCode _httpStatusCode;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="Response{TValue}"/> class.
		/// </summary>
		/// <param name="value"></param>
		/// <param name="exception"></param>
		/// <param name="exceptionCode"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Response(TValue value, Exception exception = null, HttpStatusCode exceptionCode = default)
		{
		}

		#endregion

		#region Properties

		/// <summary>
		///    Value returned from the api
		/// </summary>
		public TValue Value
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => default;
		}

		/// <summary>
		///    The exception thrown by the api or (potentially) this library
		/// </summary>
		public Exception Exception
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => default;
		}

		public HttpStatusCode ExceptionCode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => default;
		}

		/// <summary>
		///    Whether the request was successful and a value has been returned.
		/// </summary>
		public bool IsSuccess
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => default;
		}

		#endregion
	}
}

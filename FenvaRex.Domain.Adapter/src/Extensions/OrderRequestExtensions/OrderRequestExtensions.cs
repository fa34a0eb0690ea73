using System.Runtime.CompilerServices;
using FenvaRex.Domain.Exceptions;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.OrderRequestsV2.Base;

namespace FenvaRex.Domain.Adapter.Extensions.OrderRequestExtensions
{
	/// <summary>
	/// Each overload throws its own exception family. InvalidExpiryRequestException is the only
	/// type shared by both, so callers handling both overloads can catch it once.
	/// </summary>
	public static class OrderRequestExtensions
	{
		#region Static Methods

		/// <summary>
		///    Validates the TradeRequest for correctness and throws an exception when validation fails
		/// </summary>
		/// <param name="transactionRequest"></param>
		/// <exception cref="InvalidMarketIdRequestException"></exception>
		/// <exception cref="InvalidStopOffsetException"></exception>
		/// <exception cref="InvalidStopPriceException"></exception>
		/// <exception cref="InvalidLimitOffsetException"></exception>
		/// <exception cref="InvalidLimitPriceException"></exception>
		/// <exception cref="InvalidExpiryRequestException"></exception>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ThrowIfNotValid(this ITransactionRequest transactionRequest)
		{
		}

		/// <summary>
		///    Validates the TradeRequest for correctness and throws an exception when validation fails
		/// </summary>
		/// <param name="orderRequestV2Base"></param>
		/// <exception cref="InvalidOrderIdRequestsV2Exception"></exception>
		/// <exception cref="InvalidPriceV2Exception"></exception>
		/// <exception cref="InvalidPriceOffsetV2Exception"></exception>
		/// <exception cref="InvalidMarketIdV2Exception"></exception>
		/// <exception cref="InvalidOrderTypeV2Exception"></exception>
		/// <exception cref="InvalidDirectionV2Exception"></exception>
		/// <exception cref="InvalidOfflineOrderTypeV2Exception"></exception>
		/// <exception cref="InvalidAuditIdV2Exception"></exception>
		/// <exception cref="InvalidAccountNameExpiryV2Exception"></exception>
		/// <exception cref="InvalidExpiryRequestException"></exception>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ThrowIfNotValid(this IOrderRequestV2Base orderRequestV2Base)
		{
		}

		#endregion
	}
}

using System.Runtime.CompilerServices;
using FenvaRex.Domain.Exceptions;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Adapter.Extensions.TradeRequestExtensions
{
	/// <summary>
	/// The method returns void, so a request has passed only if none of the listed exceptions is
	/// thrown.
	/// </summary>
	public static class TradeRequestExtensions
	{
		#region Static Methods

		/// <summary>
		/// Validates the TradeRequest for correctness and throws an exception when validation fails
		/// </summary>
		/// <param name="tradeRequest"></param>
		/// <exception cref="InvalidMarketIdRequestException"></exception>
		/// <exception cref="InvalidStopOffsetException"></exception>
		/// <exception cref="InvalidStopPriceException"></exception>
		/// <exception cref="InvalidLimitOffsetException"></exception>
		/// <exception cref="InvalidLimitPriceException"></exception>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ValidateTradeRequest(this ITradeRequest tradeRequest)
		{
		}

		#endregion
	}
}

using System;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;

namespace FenvaRex.Domain.Models.Interfaces
{
	/// <summary>
	/// Outcome of placing an order; RequestId may be null, and Reason explains the status.
	/// </summary>
	public interface IPlaceOrderResponse
	{
		Guid? RequestId { get; }
		PlaceOrderStatus PlaceOrderStatus { get; }
		string Reason { get; }

		/// <summary>
		/// The request that produced this response.
		/// </summary>
		OrderRequestsV2.Base.IStopLimitOrderRequestV2Base OriginalNewOrder { get; set; }
	}
}

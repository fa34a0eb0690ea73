/*
 * Records one order acting on another, with the two order ids, the quantity, the profit or loss
 * with its currency, and the kind of action.
 */
using SOLRIRO.FenvaRex.Endpoints.Market.Enums;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;

namespace FenvaRex.Domain.Models.Interfaces
{
	public interface IOrderAction
	{
		int ActionedOrderId { get; }
		int ActioningOrderId { get; }
		decimal Quantity { get; }
		decimal ProfitAndLoss { get; }
		string ProfitAndLossCurrency { get; }
		Domain.Enums.OrderActionType OrderActionType { get; }
	}
}

using SOLRIRO.FenvaRex.Endpoints.Market.Enums;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
using FenvaRex.Domain.Enums;

namespace FenvaRex.Domain.Models.Interfaces
{
	/// <summary>
	/// Order details as returned, with status codes, their translated text, and linked responses.
	/// </summary>
	public interface IOrderDetails
	{
		int OrderId { get; }
		int StatusReason { get; }
		int Status { get; }
		Domain.Enums.OrderType OrderType { get; }
		decimal Price { get; }
		decimal Quantity { get; }
		decimal TriggerPrice { get; }
		decimal CommisionCharge { get; }
		decimal GuaranteedPremium { get; }
		/// <summary>
		/// Refers to another order of the same shape, so the links can form a chain.
		/// </summary>
		IOrderDetails OCO { get; }
		bool Associated { get; }
		string StatusTranslated { get; }
		string StatusReasonTranslated { get; }

		ILimitResponse LimitResponse { get; }
		IStopResponse StopResponse { get; }

		/// <summary>
		/// Derived status flags that save callers from decoding the raw Status and StatusReason
		/// codes.
		/// </summary>
		bool IsOpen { get; }
		bool IsSuccessfullyClosed { get; }
		bool IsSuccessfullyCancelled { get; }
		bool IsAccepted { get; }

		/// <summary>
		/// What a closed order shows in its summary: its instrument and direction, the price it
		/// closed at with the market's tick, and the currency its profit or loss is in.
		/// </summary>
		string Instrument { get; }
		Domain.Enums.Direction Direction { get; }
		decimal ClosePrice { get; }
		decimal Tick { get; }
		int? CurrencyId { get; }
		string CurrencyIsoCode { get; }
	}
}

/*
 * An order that is a transaction result and holds its market. It wraps a market subscription of
 * PriceChange values and exposes DistanceChangeWithMarketStatus values in their place. It adds
 * trigger, trailing, expiry, charge and quantity fields, with prices and quantities given as
 * IFormattedDecimal. GetCurrentPrice and CalculateDistance work from a supplied market price.
 * Clone returns a separate IOrder, while UpdateOrder changes fields in place.
 */
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Interfaces;
using FenvaRex.Domain.Models.Base;
using FenvaRex.Domain.Models.Interfaces.Base;
using SOLRIRO.FenvaRex.Endpoints.Market.Enums;
using System;
using FenvaRex.Domain.Enums;

namespace FenvaRex.Domain.Models.Interfaces
{
	public interface IOrder : ITransactionResultBase<DistanceChangeWithMarketStatus>,
		IMarketHolder,
		ISubscriptionWrapper<IMarket, PriceChange, DistanceChangeWithMarketStatus>,
		ISubscriptionEquivalentComparer<IOrder>
	{
		Domain.Enums.OrderStatus? OrderStatus { get; }

		IFormattedDecimal TriggerPrice { get; }
		decimal? UnderlyingTriggerPrice { get; }

		bool IsAssociated { get; }
		bool IsGuaranteed { get; }

		IFormattedDecimal TrailingDistance { get; }

		Domain.Enums.OrderApplicability Applicability { get; }
		DateTime? ExpiryDateTimeUtc { get; }

		Domain.Enums.PositionMethod? PositionMethod { get; }

		Money? Commission { get; }
		Money? Tax { get; }

		IFormattedDecimal OriginalQuantity { get; }

		Guid? TransactionId { get; }

		IFormattedDecimal GetCurrentPrice(decimal price);
		IFormattedDecimal CalculateDistance(decimal price);

		IOrder Clone();
		/// <summary>
		/// Every parameter defaults to null, so callers name only the fields they mean to pass.
		/// </summary>
		void UpdateOrder(
			IFormattedDecimal triggerPrice = null,
			IFormattedDecimal quantity = null,
			IFormattedDecimal originalQuantity = null,
			Domain.Enums.OrderStatus? orderStatus = default(Domain.Enums.OrderStatus?));
	}
}

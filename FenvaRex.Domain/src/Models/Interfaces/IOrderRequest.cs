/*
 * A stop/limit transaction request plus a trigger price, applicability and an optional UTC expiry.
 */
using FenvaRex.Domain.Enums;
using System;

namespace FenvaRex.Domain.Models.Interfaces
{
	public interface IOrderRequest : ITransactionRequest, IStopLimitHolder
	{
		decimal TriggerPrice { get; }
		OrderApplicability Applicability { get; }
		DateTime? ExpiryDateTimeUtc { get; }
	}
}

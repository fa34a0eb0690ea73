/*
 * Holds a transaction id with its market; DataServiceBase matches delivered order changes by that
 * id.
 */
using System;
using FenvaRex.Domain.Models.Interfaces;
using JetBrains.Annotations;

namespace FenvaRex.Mobile.Core.Services.TradeV2.DataServices
{
	[UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
	public record TransactionSnapshot(Guid TransactionId, IMarket Market) : IMarketHolder;
}

/*
 * Carries a loaded price-alerts aggregate between starting and committing a pool refresh. The
 * constructor throws on null, so `PriceAlertsAggregate` never returns null.
 */
using System;
using System.Diagnostics.Contracts;
using FenvaRex.Domain.Adapter.Pools.Transactions.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;

namespace FenvaRex.Domain.Adapter.Pools.Transactions
{
	public class PendingPriceAlertsTransaction : IPendingPriceAlertsTransaction
	{
		private readonly IPriceAlertsAggregate _priceAlertsAggregate;

		#region C-tor
		public PendingPriceAlertsTransaction(IPriceAlertsAggregate priceAlertsAggregate)
		{
			if (priceAlertsAggregate == null) throw new ArgumentNullException(nameof(priceAlertsAggregate));

			_priceAlertsAggregate = priceAlertsAggregate;
		}
		#endregion

		public IPriceAlertsAggregate PriceAlertsAggregate { get { return _priceAlertsAggregate; } }
	}
}

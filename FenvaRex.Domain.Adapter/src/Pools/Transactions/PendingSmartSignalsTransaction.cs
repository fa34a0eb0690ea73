/*
 * Carries a loaded smart-signals aggregate between starting and committing a pool refresh. A null
 * argument throws at construction, so `SmartSignalsAggregate` is never null afterwards.
 */
using System;
using System.Diagnostics.Contracts;
using FenvaRex.Domain.Adapter.Pools.Transactions.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;

namespace FenvaRex.Domain.Adapter.Pools.Transactions
{
	public class PendingSmartSignalsTransaction : IPendingSmartSignalsTransaction
	{
		private readonly ISmartSignalsAggregate _smartSignalsAggregate;

		#region C-tor
		public PendingSmartSignalsTransaction(ISmartSignalsAggregate smartSignalsAggregate)
		{
			if (smartSignalsAggregate == null) throw new ArgumentNullException(nameof(smartSignalsAggregate));

			_smartSignalsAggregate = smartSignalsAggregate;
		}
		#endregion

		public ISmartSignalsAggregate SmartSignalsAggregate { get { return _smartSignalsAggregate; } }
	}
}

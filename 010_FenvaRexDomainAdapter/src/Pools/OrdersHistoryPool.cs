using SOLRIRO.FenvaRex.Common;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Pools.Interfaces;
using Microsoft.Extensions.Caching.Memory;
using FenvaRex.Domain.Adapter.Pools.DraleliaListeners.Interfaces;

namespace FenvaRex.Domain.Adapter.Pools
{
	/// <summary>
	/// One shared instance of the past-orders pool.
	/// </summary>
	[SingleInstanceIoCRegistration(false)]
	public class OrdersHistoryPool : TransactionsPool<IStopLimitOrderHistory>, IOrdersHistoryPool, IOrdersHistoryPoolInteractor
	{
		/// <summary>
		/// Write-only switch for whether streamed updates change this pool; it sets the base
		/// ReactOnDraleliaUpdates flag.
		/// </summary>
		public bool ReactOnDraleliaUpdatesV2 { set => ReactOnDraleliaUpdates = value; }
	}
}

/*
 * Holds the past trades of the user's trading accounts, keyed by account id, and serves them as
 * one flattened list. InitializeItems and GetItems load trades through the trade history fetching
 * strategy, for the given accounts or for every account id from the provider when none are given,
 * and ReplaceAccountsItems stores the map. ForceItemsUpdate asks the base pool for a reload with
 * no account list. ReactOnDraleliaUpdatesV2 exposes the base flag that decides whether streamed
 * updates change the pool.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Domain.Adapter.Pools.DraleliaListeners.Interfaces.Listeners;
using FenvaRex.Domain.Adapter.Strategies.Interfaces;
using SOLRIRO.FenvaRex.Common;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Pools.Interfaces;
using Microsoft.Extensions.Caching.Memory;
using FenvaRex.Domain.Adapter.Pools.DraleliaListeners.Interfaces;

namespace FenvaRex.Domain.Adapter.Pools
{
	/// <summary>
	/// One shared instance of the past-trades pool.
	/// </summary>
	[SingleInstanceIoCRegistration(false)]
	public class TradesHistoryPool : TransactionsPool<ITradeHistory>, ITradesHistoryPool, ITradesHistoryPoolInteractor
	{
		/// <summary>
		/// Switch for whether streamed updates change this pool; it reads and sets the base
		/// ReactOnDraleliaUpdates flag, as in the orders history pool.
		/// </summary>
		public bool ReactOnDraleliaUpdatesV2 { get => ReactOnDraleliaUpdates; set => ReactOnDraleliaUpdates = value; }

		/// <summary>
		/// Supplies the past trades per account in GetItems.
		/// </summary>
		private readonly IFetchingTradeHistoryStrategyContext _fetchingStrategyContext;
		private readonly IUserAccountIdsProvider _userAccountIdsProvider;

		public TradesHistoryPool(ITradesHistoryPoolLSUpdatesListener draleliaUpdatesListener, IFetchingTradeHistoryStrategyContext fetchingStrategyContext,
			IUserAccountIdsProvider userAccountIdsProvider) : base(draleliaUpdatesListener)
		{
			_fetchingStrategyContext = fetchingStrategyContext;
			_userAccountIdsProvider = userAccountIdsProvider;
		}

		public Task ForceItemsUpdate() => ForceUpdateItems(null);

		/// <summary>
		/// Returns at most maxResults trades, 100 by default, taken across accounts in the map's
		/// enumeration order; zero or a negative value yields an empty list, as Take does.
		/// </summary>
		public Task<IList<ITradeHistory>> GetTradeHistory(int maxResults = 100, CancellationToken ct = default) =>
			ExecuteSafe(() => (IList<ITradeHistory>)Items.Values.SelectMany(items => items).Take(maxResults).ToList());

		protected override async Task InitializeItems() => ReplaceItems(await GetItems(null));

		protected override Task<IDictionary<int, IList<ITradeHistory>>> GetItems(IList<int> tradingAccountId) =>
			ExecuteAction(() => _fetchingStrategyContext.GetTradeHistory(tradingAccountId ?? _userAccountIdsProvider.GetTradingAccountIds(), ct: CancellationToken));

		protected override bool ReplaceItems(IDictionary<int, IList<ITradeHistory>> newItems) => ReplaceAccountsItems(newItems);
	}
}

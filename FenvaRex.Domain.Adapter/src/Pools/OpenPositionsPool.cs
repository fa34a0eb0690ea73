/*
 * Keeps the open positions of the user's trading accounts in memory, grouped by account id, and
 * answers lookups over them. On start InitializeItems loads positions for every account id the
 * account provider returns, through the fetching strategy, and hands the per-account map to
 * ReplaceAccountsItems. Each query flattens all accounts' lists into one sequence before filtering
 * it, and every query except GetPositionsForMarket runs inside ExecuteSafe.
 */
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Domain.Adapter.Pools.DraleliaListeners.Interfaces.Listeners;
using FenvaRex.Domain.Adapter.Strategies.Interfaces;
using System;
using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Pools.Interfaces;
using Microsoft.Extensions.Caching.Memory;
using SOLRIRO.FenvaRex.Common;
using System.Collections.Generic;

namespace FenvaRex.Domain.Adapter.Pools
{
	[SingleInstanceIoCRegistration(false)]
	public partial class OpenPositionsPool : ActiveTransactionsPool<IPosition>, IOpenPositionsPool
	{
		/// <summary>
		/// Source of the per-account position lists loaded in GetItems.
		/// </summary>
		private readonly IFetchingPositionsStrategyContext _fetchingPositionsStrategyContext;
		private readonly IUserAccountIdsProvider _userAccountIdsProvider;

		public OpenPositionsPool(IOpenPositionsPoolLSUpdatesListener draleliaUpdatesListener,
			IFetchingPositionsStrategyContext fetchingPositionsStrategyContext,
			IUserAccountIdsProvider userAccountIdsProvider) : base(draleliaUpdatesListener)
		{
			_fetchingPositionsStrategyContext = fetchingPositionsStrategyContext;
			_userAccountIdsProvider = userAccountIdsProvider;
		}

		/// <summary>
		/// A null maxResults becomes int.MaxValue, so there is no cap; with 5 and two accounts of 4
		/// positions each, all 4 of the first account and 1 of the next come back, in the map's
		/// enumeration order.
		/// </summary>
		public Task<IList<IPosition>> GetOpenPositions(int? maxResults = null) =>
			ExecuteSafe(() => (IList<IPosition>)Items.Values.SelectMany(positions => positions).Take(maxResults ?? int.MaxValue).ToList());

		public Task<IPosition> GetPosition(long positionId) =>
			ExecuteSafe(() => Items.Values.SelectMany(positions => positions).FirstOrDefault(position => position.OrderId == positionId));

		/// <summary>
		/// A DMA position carries the client order id of the order that opened it as its order
		/// reference.
		/// </summary>
		public async Task<IPosition> GetDMAPosition(string clientOrderId, bool updateIfNotFound = false)
		{
			var position = await ExecuteSafe(() => Items.Values.SelectMany(positions => positions).FirstOrDefault(p => p.OrderReference == clientOrderId));
			if (position != null || !updateIfNotFound)
				return position;

			// Reached only when nothing matched and the caller asked for it; the retry keeps the
			// default updateIfNotFound of false, so there is at most one refresh and the caller
			// gets whatever the second lookup finds.
			await Refresh();
			return await GetDMAPosition(clientOrderId);
		}

		public Task UpdateProfitAndLossForOpenedPositions() =>
			ExecuteSafe(() => Task.Run(() => Items.Values.SelectMany(positions => positions).ToList().ForEach(position => position.UpdateProfitAndLoss())));

		public Task<IList<IPosition>> GetOpenPositionsForMarket(int marketId) =>
			ExecuteSafe(() => (IList<IPosition>)Items.Values.SelectMany(positions => positions).Where(position => position.Market?.Id == marketId).ToList());

		public IList<IPosition> GetPositionsForMarket(string marketId) =>
			Items.Values.SelectMany(positions => positions).Where(position => position.Market?.Id.ToString() == marketId).ToList();

		protected override async Task InitializeItems() => ReplaceItems(await GetItems(null));

		protected override Task<IDictionary<int, IList<IPosition>>> GetItems(IList<int> tradingAccountId) =>
			ExecuteAction(() => _fetchingPositionsStrategyContext.GetPositions(tradingAccountId ?? _userAccountIdsProvider.GetTradingAccountIds(), null, CancellationToken));

		protected override bool ReplaceItems(IDictionary<int, IList<IPosition>> newItems) => ReplaceAccountsItems(newItems);
	}
}

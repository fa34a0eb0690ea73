/*
 * Keeps the active orders pool in step with streamed order changes. A change is matched to a
 * pooled order by OrderId, and the add, update and remove overrides edit the pool's per-account
 * lists through PoolInteractor. New and changed orders are mapped together with their market into
 * an IOrder, and they stay in the pool only while their status is not Cancelled, Rejected, Closed
 * or Triggered. A delivered collections update instead reloads the named trading accounts in full.
 * Cash equity and crypto users both use the one orders processor.
 */
using MapsterMapper;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Models;
using System.Threading.Tasks;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Pools.DraleliaListeners.Interfaces;
using FenvaRex.Domain.Adapter.Pools.DraleliaListeners.Interfaces.Listeners;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Domain.Pools;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Domain.Processors.Interfaces;
using FenvaRex.Domain.Adapter.Outputs;
using NLog;
using OrderStatus = FenvaRex.Domain.Enums.OrderStatus;

namespace FenvaRex.Domain.Adapter.Pools.DraleliaListeners
{
	/// <summary>
	/// Listens for active order changes; the same processor serves both cash equity and crypto
	/// users.
	/// </summary>
	public class ActiveOrdersPoolLSUpdatesListener : 
		TransactionPoolLSUpdatesListener<IOrder, OrderV2Change>,
		IActiveOrdersPoolLSUpdatesListener
	{
		/// <summary>
		/// Set once in the constructor and handed out by both processor properties.
		/// </summary>
		private readonly IOrdersV2DraleliaUpdatesListenerProcessor _ordersV2DraleliaUpdatesListenerProcessor;

		/// <summary>
		/// The shared dependencies go to the base; only the orders processor is kept here.
		/// </summary>
		public ActiveOrdersPoolLSUpdatesListener(IUserRepository userRepository, IMarketsRepository marketsRepository,
		    IMapper mapper,
		    IOrderV2ChangeHandlingValidator orderV2ChangeHandlingValidator,
		    IActiveOrdersDraleliaUpdatesListenerProcessor activeOrdersDraleliaUpdatesListenerProcessor,
		    IActiveDMAOrdersDraleliaUpdatesListenerProcessor activeDMAOrdersDraleliaUpdatesListenerProcessor,
		    IOrdersV2DraleliaUpdatesListenerProcessor ordersV2DraleliaUpdatesListenerProcessor)
		    : base(userRepository, marketsRepository, mapper, orderV2ChangeHandlingValidator, activeOrdersDraleliaUpdatesListenerProcessor, activeDMAOrdersDraleliaUpdatesListenerProcessor)
		{
		    _ordersV2DraleliaUpdatesListenerProcessor = ordersV2DraleliaUpdatesListenerProcessor;
		}

		/// <summary>
		/// The first order with the change's OrderId wins; with none, the result is null, e.g.
		/// OrderId 42 against pooled orders 41 and 43.
		/// </summary>
		protected override IOrder GetExistingPoolItemForLsChange(List<IOrder> allItems, OrderV2Change change) =>
		    allItems.FirstOrDefault(item => item.OrderId == change.OrderId);

		/// <summary>
		/// Only the accounts named in the delivered params are reloaded, not the whole pool.
		/// </summary>
		protected override Task OnCollectionsUpdate(DraleliaUpdatesDeliveredParamsV1 updatesDeliveredParams) =>
		    PoolInteractor.ForceUpdateItems(updatesDeliveredParams.TradingAccountIds);

		/// <summary>
		/// The order id as text, the same value used for matching above.
		/// </summary>
		protected override string GetChangeId(OrderV2Change change) => change.OrderId.ToString();

		/// <summary>
		/// The choice is left to the shared validator; despite its name, changeType is the change
		/// itself.
		/// </summary>
		protected override Task<bool> ChangeShouldBeProcessedByV2(OrderV2Change changeType) =>
		    OrderV2ChangeHandlingValidator.ShouldBeHandledByV2Flow(changeType);

		protected override IDraleliaUpdatesListenerProcessor[] CashEquityUserProcessors
		{
			// A new one-element array on each read, so callers cannot change the processor set.
			get { return new[] { _ordersV2DraleliaUpdatesListenerProcessor }; }
		}

		protected override IDraleliaUpdatesListenerProcessor[] CryptoUserProcessors
		{
			// The same processor as for cash equity users, again in a fresh one-element array.
			get { return new[] { _ordersV2DraleliaUpdatesListenerProcessor }; }
		}

		/// <summary>
		/// A new working order arriving by stream joins the pool with its market.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnAddNewItem(OrderV2Change change, int tradingAccountId, IMarketsAggregate marketsAggregate) =>
			AddIfWorking(change, tradingAccountId, marketsAggregate.GetMarkets().FirstOrDefault(market => market.Id == change.MarketId));

		/// <summary>
		/// The form the base calls: the markets of the change (already looked up by the V2 check) are fetched for it.
		/// </summary>
		protected override void OnAddNewItem(OrderV2Change change, int tradingAccountId) =>
			OnAddNewItem(change, tradingAccountId, MarketsRepository.GetMarketsByIds(new[] { change.MarketId }).GetAwaiter().GetResult());

		/// <summary>
		/// A changed order takes the place of the pooled one; one no longer working leaves the pool.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnUpdateItem(OrderV2Change change, IOrder existingItem)
		{
			// ToList takes a snapshot of the accounts holding the order before the loop edits
			// their lists, and an order held by two accounts is replaced in each.
			foreach (var tradingAccountId in PoolInteractor.Items.Where(account => account.Value.Contains(existingItem)).Select(account => account.Key).ToList())
			{
				// The old item goes first, so the account never holds both the old and the new
				// version.
				OnRemoveItem(change, existingItem, tradingAccountId);
				// Reuses the pooled order's market, since this path looks up no market; a status
				// that no longer counts as working leaves only the removal.
				AddIfWorking(change, tradingAccountId, existingItem.Market);
			}
		}

		/// <summary>
		/// Only the given account's list is touched, and an unknown account is ignored by the pool.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnRemoveItem(OrderV2Change change, IOrder existingItem, int tradingAccountId) =>
			PoolInteractor.RemoveItem(tradingAccountId, existingItem);

		/// <summary>
		/// The market can be null when the lookup in the first OnAddNewItem finds no match, and it
		/// is passed on unchanged.
		/// </summary>
		private void AddIfWorking(OrderV2Change change, int tradingAccountId, IMarket market)
		{
			// For example, a Triggered or Closed change adds nothing, while any other status is
			// mapped and appended.
			if (change.StatusId is not (OrderStatus.Cancelled or OrderStatus.Rejected or OrderStatus.Closed or OrderStatus.Triggered))
				PoolInteractor.AddItem(tradingAccountId, Mapper.Map<IOrder>(new OrderWithMarket<OrderV2Change>(change, market)));
		}
	}
}

/*
 * Keeps an order-history pool in step with streamed order changes, as a listener over
 * `IStopLimitOrderHistory` items keyed by order id. An incoming change is matched to an existing
 * history entry by comparing order ids as strings. When no entry matches, `OnAddNewItem` adds one,
 * but only for finished orders. A collections-update notice makes the pool reload just the trading
 * accounts it lists. Cash-equity and crypto users both go through the single orders-v2 processor
 * given to the constructor.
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
using FenvaRex.Domain.Pools;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Domain.Processors.Interfaces;
using NLog;
using OrderStatus = FenvaRex.Domain.Enums.OrderStatus;

namespace FenvaRex.Domain.Adapter.Pools.DraleliaListeners
{
	public class OrdersHistoryPoolLSUpdatesListener : 
		TransactionPoolLSUpdatesListener<IStopLimitOrderHistory, OrderV2Change>,
		IOrdersHistoryPoolLSUpdatesListener
	{
		private readonly IOrdersV2DraleliaUpdatesListenerProcessor _ordersV2DraleliaUpdatesListenerProcessor;

		public OrdersHistoryPoolLSUpdatesListener(IUserRepository userRepository, IMarketsRepository marketsRepository,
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
		/// Returns the first item whose `OrderId` string equals the change's `OrderId.ToString()`,
		/// or null when none matches.
		/// </summary>
		protected override IStopLimitOrderHistory GetExistingPoolItemForLsChange(List<IStopLimitOrderHistory> allItems, OrderV2Change change) =>
		    allItems.FirstOrDefault(item => item.OrderId == change.OrderId.ToString());

		/// <summary>
		/// Only the accounts named in the delivered parameters are reloaded, and the pool raises a
		/// notification only if their items really changed.
		/// </summary>
		protected override Task OnCollectionsUpdate(DraleliaUpdatesDeliveredParamsV1 updatesDeliveredParams) =>
		    PoolInteractor.ForceUpdateItems(updatesDeliveredParams.TradingAccountIds);

		/// <summary>
		/// Uses the same string form as the match in `GetExistingPoolItemForLsChange`, so change
		/// ids and pool items line up.
		/// </summary>
		protected override string GetChangeId(OrderV2Change change) => change.OrderId.ToString();

		protected override Task<bool> ChangeShouldBeProcessedByV2(OrderV2Change changeType) =>
		    OrderV2ChangeHandlingValidator.ShouldBeHandledByV2Flow(changeType);

		/// <summary>
		/// Each read builds a new one-element array holding the same processor instance that
		/// `CryptoUserProcessors` returns.
		/// </summary>
		protected override IDraleliaUpdatesListenerProcessor[] CashEquityUserProcessors
		{
			get { return new[] { _ordersV2DraleliaUpdatesListenerProcessor }; }
		}

		protected override IDraleliaUpdatesListenerProcessor[] CryptoUserProcessors
		{
			get { return new[] { _ordersV2DraleliaUpdatesListenerProcessor }; }
		}

		/// <summary>
		/// The `as` cast yields null when the pool interactor does not implement
		/// `IOrdersHistoryPoolInteractor`.
		/// </summary>
		private IOrdersHistoryPoolInteractor OrdersHistoryPoolInteractor { get { return PoolInteractor as IOrdersHistoryPoolInteractor; } }

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnAddNewItem(OrderV2Change change, int tradingAccountId)
		{
			// Only a change of an order that has been closed, cancelled or rejected becomes a
			// history entry; anything else is skipped without notice.
			if (change.StatusId is not (OrderStatus.Closed or OrderStatus.Cancelled or OrderStatus.Rejected))
				return;

			// The account id is set after mapping, so the pool entry always carries the account it
			// is filed under, whatever the mapping produced.
			var newItem = Mapper.Map<IStopLimitOrderHistory>(change);
			newItem.TradingAccountId = tradingAccountId;
			OrdersHistoryPoolInteractor.AddItem(tradingAccountId, newItem);
		}
	}
}

/*
 * Ties the open positions pool to streamed position changes, but only in part. The add, update and
 * remove hooks are empty, so a streamed change never edits the pool's lists directly. The pool
 * changes only when a collections update arrives, which reloads the named trading accounts through
 * ForceUpdateItems. Matching and the V2 decision still run: a position is found by comparing its
 * OrderId with the change's PositionId, and the decision is left to the same validator used for
 * orders.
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
using NLog;

namespace FenvaRex.Domain.Adapter.Pools.DraleliaListeners
{
	/// <summary>
	/// Listens for open position changes; cash equity and crypto users get the same positions
	/// processor.
	/// </summary>
	public class OpenPositionsPoolLSUpdatesListener : 
		TransactionPoolLSUpdatesListener<IPosition, PositionV2Change>,
		IOpenPositionsPoolLSUpdatesListener
	{
		/// <summary>
		/// Set once in the constructor and returned by both processor properties.
		/// </summary>
		private readonly IPositionsV2DraleliaUpdatesListenerProcessor _positionsV2DraleliaUpdatesListenerProcessor;

		/// <summary>
		/// The shared dependencies go to the base; only the positions processor is kept here.
		/// </summary>
		public OpenPositionsPoolLSUpdatesListener(IUserRepository userRepository, IMarketsRepository marketsRepository,
		    IMapper mapper,
		    IOrderV2ChangeHandlingValidator orderV2ChangeHandlingValidator,
		    IActiveOrdersDraleliaUpdatesListenerProcessor activeOrdersDraleliaUpdatesListenerProcessor,
		    IActiveDMAOrdersDraleliaUpdatesListenerProcessor activeDMAOrdersDraleliaUpdatesListenerProcessor,
		    IPositionsV2DraleliaUpdatesListenerProcessor positionsV2DraleliaUpdatesListenerProcessor)
		    : base(userRepository, marketsRepository, mapper, orderV2ChangeHandlingValidator, activeOrdersDraleliaUpdatesListenerProcessor, activeDMAOrdersDraleliaUpdatesListenerProcessor)
		{
		    _positionsV2DraleliaUpdatesListenerProcessor = positionsV2DraleliaUpdatesListenerProcessor;
		}

		/// <summary>
		/// A pooled position's OrderId is compared with the change's PositionId, e.g. PositionId 7
		/// matches a position whose OrderId is 7; the first match wins, and the result is null if
		/// none matches.
		/// </summary>
		protected override IPosition GetExistingPoolItemForLsChange(List<IPosition> allItems, PositionV2Change change) =>
		    allItems.FirstOrDefault(item => item.OrderId == change.PositionId);

		/// <summary>
		/// This is this listener's only path to the pool, since the hooks below do nothing;
		/// ForceUpdateItems replaces the listed accounts' items and notifies only when ReplaceItems
		/// reports a difference.
		/// </summary>
		protected override Task OnCollectionsUpdate(DraleliaUpdatesDeliveredParamsV1 updatesDeliveredParams) =>
		    PoolInteractor.ForceUpdateItems(updatesDeliveredParams.TradingAccountIds);

		/// <summary>
		/// The PositionId as text, the same value used for matching.
		/// </summary>
		protected override string GetChangeId(PositionV2Change change) => change.PositionId.ToString();

		/// <summary>
		/// Position changes go through the same order validator as order changes.
		/// </summary>
		protected override Task<bool> ChangeShouldBeProcessedByV2(PositionV2Change changeType) =>
		    OrderV2ChangeHandlingValidator.ShouldBeHandledByV2Flow(changeType);

		protected override IDraleliaUpdatesListenerProcessor[] CashEquityUserProcessors
		{
			// Each read builds a fresh array holding the one positions processor.
			get { return new[] { _positionsV2DraleliaUpdatesListenerProcessor }; }
		}

		/// <summary>
		/// The same positions processor as for cash equity users, again in a fresh one-element
		/// array.
		/// </summary>
		protected override IDraleliaUpdatesListenerProcessor[] CryptoUserProcessors
		{
			get { return new[] { _positionsV2DraleliaUpdatesListenerProcessor }; }
		}

		/// <summary>
		/// Positions arriving by stream are not added to the pool here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnAddNewItem(PositionV2Change change, int tradingAccountId, IMarketsAggregate marketsAggregate)
		{
		}

		/// <summary>
		/// Updates leave the existing position unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnUpdateItem(PositionV2Change change, IPosition existingItem)
		{
		}

		/// <summary>
		/// Removal notifications do not take positions out of the pool.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnRemoveItem(PositionV2Change change, IPosition existingItem, int tradingAccountId)
		{
		}
	}
}

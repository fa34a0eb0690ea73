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
		private readonly IPositionsV2DraleliaUpdatesListenerProcessor _positionsV2DraleliaUpdatesListenerProcessor;

		protected override IDraleliaUpdatesListenerProcessor[] CashEquityUserProcessors
		{
			// Each read builds a fresh array holding the one positions processor.
			get { return new[] { _positionsV2DraleliaUpdatesListenerProcessor }; }
		}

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

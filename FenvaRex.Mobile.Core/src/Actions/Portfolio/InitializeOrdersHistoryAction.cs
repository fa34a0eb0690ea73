/*
 * Fills the orders view model's closed-orders list from the orders history pool's stop and limit
 * order history. Execute awaits the history, maps each entry to a closed-order presentation
 * object, and hands the whole list to the view model in one call. Its flags ask the base class for
 * a background run, with no long-operation notice and no concurrent runs.
 */
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces;

using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.Actions.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Attributes;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.Services;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Portfolio.Interfaces;

using MapsterMapper;

using MvvmCross;

namespace FenvaRex.Mobile.Core.Actions.Portfolio
{
	public class InitializeOrdersHistoryAction : GuardedDataContextAction<IOrdersViewModel>, IInitializeOrdersHistoryAction
	{
		private readonly IOrdersHistoryPool _ordersHistoryPool;
		/// <summary>
		/// Turns each history entry into a closed-order presentation object.
		/// </summary>
		private readonly IMapper _mapper;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public InitializeOrdersHistoryAction(IOrdersHistoryPool ordersHistoryPool, IMapper mapper)
		{
			_ordersHistoryPool = ordersHistoryPool;
			_mapper = mapper;
		}

		protected override bool ShouldNotifyAboutLongOperation
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return false; }
		}

		protected override bool ShouldRunOnBackgroundThread
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return true; }
		}

		protected override bool AllowConcurrentExecutions
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return false; }
		}

		/// <summary>
		/// Shows the pool's stop and limit order history as the view model's closed orders.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override async Task Execute(CancellationToken cancellationToken = default)
		{
			// An empty history maps to an empty list, which is still passed to
			// ReplaceClosedOrders.
			var history = await _ordersHistoryPool.GetStopLimitOrderHistory();
			// ToList maps every entry before the call, so the view model gets a finished list
			// rather than a deferred query.
			await DataContext.ReplaceClosedOrders(history.Select(order => _mapper.Map<IStopLimitOrderHistory, IClosedOrderPO>(order)).ToList());
		}
	}
}

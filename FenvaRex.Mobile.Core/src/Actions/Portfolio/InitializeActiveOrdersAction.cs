/*
 * Fills the orders view model's open-orders list from the active orders pool. Its flags ask the
 * base class for a background run, with no long-operation notice and no concurrent runs. Execute
 * builds the shared commands once and awaits the pool's orders. It then maps each order to an
 * order presentation object and attaches the commands. Finally it replaces the view model's list
 * with the finished list in one call. The user's cash-equity role picks which cancel command each
 * row gets.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Enums;

using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.Actions.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Commands.Orders;
using FenvaRex.Mobile.Core.Commands.Orders.Interfaces;
using FenvaRex.Mobile.Core.Commands.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.Commands.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Attributes;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.PresentationObjects;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.Services;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Portfolio.Interfaces;

using MapsterMapper;

using MvvmCross;

namespace FenvaRex.Mobile.Core.Actions.Portfolio
{
	public class InitializeActiveOrdersAction : GuardedDataContextAction<IOrdersViewModel>, IInitializeActiveOrdersAction
	{
		/// <summary>
		/// Source of the working orders, read once per run.
		/// </summary>
		private readonly IActiveOrdersPool _activeOrdersPool;
		private readonly IMapper _mapper;
		private readonly ICancelOrderCommandBuilder _cancelOrderCommandBuilder;
		private readonly IOpenMarketMenuCommandBuilder _openMarketMenuCommandBuilder;
		private readonly IOrderSelectedCommandBuilder _orderSelectedCommandBuilder;
		private readonly ICancelStopLimitOrderV2CommandBuilder _cancelStopLimitOrderV2CommandBuilder;
		private readonly IOpenEditOrderV2CommandBuilder _openEditOrderV2CommandBuilder;
		/// <summary>
		/// Read for each order to pick the cancel command.
		/// </summary>
		private readonly IUserRepository _userRepository;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public InitializeActiveOrdersAction(IActiveOrdersPool activeOrdersPool,
		                                    IMapper mapper,
		                                    ICancelOrderCommandBuilder cancelOrderCommandBuilder,
		                                    IOpenMarketMenuCommandBuilder openMarketMenuCommandBuilder,
		                                    IOrderSelectedCommandBuilder orderSelectedCommandBuilder,
		                                    ICancelStopLimitOrderV2CommandBuilder cancelStopLimitOrderV2CommandBuilder,
		                                    IOpenEditOrderV2CommandBuilder openEditOrderV2CommandBuilder,
		                                    IUserRepository userRepository)
		{
			_activeOrdersPool = activeOrdersPool;
			_mapper = mapper;
			_cancelOrderCommandBuilder = cancelOrderCommandBuilder;
			_openMarketMenuCommandBuilder = openMarketMenuCommandBuilder;
			_orderSelectedCommandBuilder = orderSelectedCommandBuilder;
			_cancelStopLimitOrderV2CommandBuilder = cancelStopLimitOrderV2CommandBuilder;
			_openEditOrderV2CommandBuilder = openEditOrderV2CommandBuilder;
			_userRepository = userRepository;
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
		/// Empty hook: this action needs nothing from the busy handler type.
		/// </summary>
		/// <summary>
		/// Shows the pool's working orders, each with its cancel (the V2 stop/limit cancel for a
		/// cash-equity user's order, as its edit opens the V2 details), edit and market menu commands.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override async Task Execute(CancellationToken cancellationToken = default)
		{
			// Built once per run, so every row of this run holds the same command instances rather
			// than one each.
			var (cancelOrder, cancelStopLimitOrderV2) = (_cancelOrderCommandBuilder.BuildCommand(), _cancelStopLimitOrderV2CommandBuilder.BuildCommand());
			var (editOrder, openMarketMenu) = (_openEditOrderV2CommandBuilder.BuildCommand(), _openMarketMenuCommandBuilder.BuildCommand());
			// Awaited before the view model is touched; an empty pool gives an empty list, which
			// is still passed on to ReplaceOpenOrders.
			var orders = await _activeOrdersPool.GetActiveOrders();

			// ToList runs the mapping here, so the mapper and user lookups all happen before the
			// list is handed over, not when the view model reads it.
			await DataContext.ReplaceOpenOrders(orders.Select(order =>
			{
				// The cast needs the mapper to return an OrderPO, since the command setters live
				// on that class; any other IOrderPO type would throw InvalidCastException.
				var orderPO = (OrderPO)_mapper.Map<IOrder, IOrderPO>(order);
				// The user is fetched again for each order; with three orders and a cash-equity
				// user, all three rows get the V2 stop/limit cancel while the roles stay the same,
				// and otherwise all get the plain cancel.
				orderPO.CancelOrderCommand = _userRepository.GetUser().Roles.IsCashEquityUser ? cancelStopLimitOrderV2 : cancelOrder;
				orderPO.EditOrderCommand = editOrder;
				orderPO.OpenMoreMenuCommand = openMarketMenu;
				return (IOrderPO)orderPO;
			}).ToList());
		}

		/// <summary>
		/// Left empty, as is the data context hook below: Execute reads DataContext itself when it
		/// runs.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnBusyHandlerAttached(Type busyHandlerType)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnDataContextAttached(IOrdersViewModel dataContext)
		{
		}
	}
}

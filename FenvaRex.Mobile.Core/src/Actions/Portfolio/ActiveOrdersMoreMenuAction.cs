/*
 * Gives the more menu for the active orders list, with its close-all option worded as cancelling
 * all orders. The base class drives the menu. This class supplies only the option's title and the
 * work that option runs, which it hands, with the chosen items and the token, to the injected
 * close-all-orders action.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;

using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.Portfolio;
using FenvaRex.Mobile.Core.Actions.Portfolio.CloseAll;
using FenvaRex.Mobile.Core.Actions.Portfolio.CloseAll.Interfaces;
using FenvaRex.Mobile.Core.Actions.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Commands.Portfolio;
using FenvaRex.Mobile.Core.Commands.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.Services;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using MvvmCross.Base;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Portfolio.Interfaces;

using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.Actions.Portfolio
{
	public class ActiveOrdersMoreMenuAction : PortfolioItemMoreMenuActionBase<PortfolioItemMoreMenuParams>, IActiveOrdersMoreMenuAction
	{
		/// <summary>
		/// Runs the cancel-all work; assigned once, so every close-all from this menu goes through
		/// the same action instance.
		/// </summary>
		private readonly ICloseAllOrdersAction _closeAllOrdersAction;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ActiveOrdersMoreMenuAction(
			IDialogService dialogService,
			IMvxMainThreadAsyncDispatcher mainThreadAsyncDispatcher,
			ICloseAllOrdersAction closeAllOrdersAction)
			: base(dialogService, mainThreadAsyncDispatcher)
		{
			_closeAllOrdersAction = closeAllOrdersAction;
		}

		/// <summary>
		/// Returns the guarded action's task without awaiting it, so its completion and any
		/// exception reach the base class's caller directly.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override Task CloseAllItemsAction(IEnumerable<IPOBase> items, CancellationToken cancellationToken) =>
			_closeAllOrdersAction.ExecuteGuarded(items, cancellationToken);

		protected override string CloseAllItemsOptionTitle
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return AppResources.CancelAllOrders; }
		}

		/// <summary>
		/// Left empty: the busy handler type plays no part in this menu.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnBusyHandlerAttached(Type busyHandlerType)
		{
		}
	}
}

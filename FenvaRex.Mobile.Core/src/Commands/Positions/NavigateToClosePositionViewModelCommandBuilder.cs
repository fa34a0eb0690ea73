/*
 * Builds asynchronous guarded commands over IPOBase items. The constructor passes its messenger,
 * exception guard, navigation service, trade-ticket navigation action and user repository to the
 * AsyncGuardedCommandBuilder base in that same order.
 */
using System.Reactive.Linq;
using DryIoc;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Positions;
using FenvaRex.Mobile.Core.Utilities;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Commands.Positions
{
	public class NavigateToClosePositionViewModelCommandBuilder : AsyncGuardedCommandBuilder<IPOBase>
	{
		public NavigateToClosePositionViewModelCommandBuilder(IMvxMessenger messenger, IExceptionGuard exceptionGuard,
			IMvxNavigationService navigationService, INavigateToTradeTicketAction navigateToTradeTicketAction,
			IUserRepository userRepository) : base(messenger, exceptionGuard,
			navigationService, navigateToTradeTicketAction, userRepository)
		{
		}

		/// <summary>
		/// This override does not call the base method, so attaching an action source runs only
		/// this body.
		/// </summary>
		protected override void OnActionSourceAttached(ActionSource actionSource)
		{
			
		}
	}
}

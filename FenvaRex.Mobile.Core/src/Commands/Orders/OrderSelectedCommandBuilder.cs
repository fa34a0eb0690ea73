
/*
 * Runs when an order is picked from a list and passes that item's order to the order-details
 * navigation action. The action source and invocation origin attached to the command are copied
 * into the navigation action's execution context as they arrive. The parameter is cast directly to
 * IOrderPO on execute, so a non-null item of another type throws InvalidCastException.
 */
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Orders.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.Services.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Commands.Orders
{
    public class OrderSelectedCommandBuilder : AsyncGuardedCommandBuilder<IPOBase>, IOrderSelectedCommandBuilder
    {
        /// <summary>
        /// The one action this command drives; it also receives the context values below.
        /// </summary>
        private readonly INavigateToOrderDetailsAction _navigateToOrderDetailsAction;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OrderSelectedCommandBuilder(INavigateToOrderDetailsAction navigateToOrderDetailsAction)
        {
            _navigateToOrderDetailsAction = navigateToOrderDetailsAction;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnActionSourceAttached(ActionSource actionSource)
        {
            base.OnActionSourceAttached(actionSource);

            // Skipped when the action has no execution context; the base call above runs
            // regardless.
            _navigateToOrderDetailsAction.ExecutionContext?.Attach(ExecutionContextKeys.ActionSource, actionSource);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnInvocationOriginAttached(InvocationOrigin invocationOrigin)
        {
            base.OnInvocationOriginAttached(invocationOrigin);

            // Same pattern for the origin: the base records it first, then it goes to the action's
            // context if one exists.
            _navigateToOrderDetailsAction.ExecutionContext?.Attach(ExecutionContextKeys.InvocationOrigin, invocationOrigin);
        }

        /// <summary>
        /// The selected item is an order presentation object; its order is opened in the details
        /// screen.
        /// </summary>
        protected override Task ExecuteCommandAction(IPOBase parameter, CancellationToken cancellationToken = default) =>
            _navigateToOrderDetailsAction.ExecuteGuarded(((IOrderPO) parameter).Order, cancellationToken);
    }
}

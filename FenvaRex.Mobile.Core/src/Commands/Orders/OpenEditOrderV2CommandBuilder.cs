
/*
 * Opens an order's details screen for editing, but only when a validator from an edit-button
 * factory passes the order. The action source and invocation origin attached to the command are
 * copied into the navigation action's execution context. CanExecute also checks that the parameter
 * is an IOrderPO; ExecuteCommandAction casts it and passes its Order to the navigation.
 */
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Orders.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Factories.Validators.Interfaces;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FluentValidation;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Commands.Orders
{
    public class OpenEditOrderV2CommandBuilder : AsyncGuardedCommandBuilder<IPOBase>, IOpenEditOrderV2CommandBuilder
    {
        private readonly INavigateToOrderDetailsAction _navigateToOrderDetailsAction;
        /// <summary>
        /// Validates IOrderPO, not the IPOBase parameter itself, so CanExecute type-tests before
        /// calling it.
        /// </summary>
        private readonly IValidator<IOrderPO> _validator;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OpenEditOrderV2CommandBuilder(
            INavigateToOrderDetailsAction navigateToOrderDetailsAction,
            IEditDeleteButtonStateCashEquityValidatorFactory editDeleteButtonStateCashEquityValidatorFactory)
        {
            _navigateToOrderDetailsAction = navigateToOrderDetailsAction;
            // Created once here and reused for every CanExecute check.
            _validator = editDeleteButtonStateCashEquityValidatorFactory.Create();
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

            // Same as the action source: the origin is dropped if the action has no context, after
            // the base has recorded it.
            _navigateToOrderDetailsAction.ExecutionContext?.Attach(ExecutionContextKeys.InvocationOrigin, invocationOrigin);
        }

        /// <summary>
        /// Editing is offered only for an order the validator passes.
        /// </summary>
        protected override bool CanExecute(IPOBase parameter) =>
            base.CanExecute(parameter) && parameter is IOrderPO orderPO && _validator.Validate(orderPO).IsValid;

        /// <summary>
        /// The direct cast throws InvalidCastException for a non-null parameter that is not an
        /// IOrderPO; CanExecute rejects such a parameter.
        /// </summary>
        protected override Task ExecuteCommandAction(IPOBase parameter, CancellationToken cancellationToken = default) =>
            _navigateToOrderDetailsAction.ExecuteGuarded(((IOrderPO) parameter).Order, cancellationToken);
    }
}

/*
 * Command builder whose command takes an order presentation object and cancels that order through
 * the injected cancel action. ExecuteCommandAction reads the order id and market from the
 * parameter's Order and adds a newly generated Guid. It packs them into
 * CancelStopLimitOrderV2ActionParams and returns the task from ExecuteGuarded, passing the
 * cancellation token through unchanged. A null parameter, or one whose Order is null, throws
 * before the action is reached.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2;
using FenvaRex.Mobile.Core.Actions.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Factories.Validators.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects;
using FluentValidation;

namespace FenvaRex.Mobile.Core.Commands.TradeV2
{
    public class CancelStopLimitOrderV2CommandBuilder : AsyncGuardedCommandBuilder<IOrderPO>,
                                                        ICancelStopLimitOrderV2CommandBuilder
    {
        /// <summary>
        /// Receives the order id, market and per-call Guid on each execution; a new Guid is made
        /// every run, so two executions never send the same one.
        /// </summary>
        private readonly ICancelStopLimitOrderV2Action _cancelStopLimitOrderV2Action;
        private readonly IValidator<IOrderPO> _validator;

        public CancelStopLimitOrderV2CommandBuilder(ICancelStopLimitOrderV2Action cancelStopLimitOrderV2Action, IEditDeleteButtonStateCashEquityValidatorFactory editDeleteButtonStateCashEquityValidatorFactory)
        {
            _cancelStopLimitOrderV2Action = cancelStopLimitOrderV2Action;
        }

        protected override void OnActionSourceAttached(ActionSource actionSource)
        {
        }

        /// <summary>
        /// Cancels the row's order as a new transaction; the action asks the user first.
        /// </summary>
        protected override Task ExecuteCommandAction(IOrderPO parameter, CancellationToken cancellationToken = default) =>
            _cancelStopLimitOrderV2Action.ExecuteGuarded(
                new CancelStopLimitOrderV2ActionParams(parameter.Order.OrderId, parameter.Order.Market, Guid.NewGuid()), cancellationToken);
    }
}

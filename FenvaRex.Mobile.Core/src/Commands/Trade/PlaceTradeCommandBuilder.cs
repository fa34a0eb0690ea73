/*
 * Places a trade from a trade view model, first cancelling any disabled associated stop/limits and
 * then running the trade action. A NIGO response ends the run without error. Otherwise a pending
 * last-update exception reverts the trade to the offer, and without one any order processing
 * exception in the response is thrown. Attaching a data context builds the trade validator from
 * the view model and records its state. Finally refreshes the client account info before the base
 * cleanup.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Trade.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Trade.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.ExceptionHandlers.Attributes;
using FenvaRex.Mobile.Core.ExceptionHandlers.TradeAndOrder;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Factories.Validators.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FluentValidation;
using FluentValidation.Results;

namespace FenvaRex.Mobile.Core.Commands.Trade
{
    [HandledBy(typeof(TransactionTradingAccountExceptionHandler))]
    public partial class PlaceTradeCommandBuilder
        : AsyncGuardedDataContextCommandBuilder<ITradeViewModel>,
            IPlaceTradeCommandBuilder
    {
        #region Fields

        /// <summary>
        /// Builds _tradeValidator from the view model itself, once per attached data context.
        /// </summary>
        private readonly IValidatorFactory<ISimulationTradeValidationProperties> _tradeValidatorFactory;

        private readonly ICheckAndCancelDisabledAssociatedStopLimitsAction
            _checkAndCancelDisabledAssociatedStopLimitsAction;

        private readonly ITradeAction _tradeAction;

        private readonly INIGOService _nigoService;

        private IValidator _tradeValidator;

        #endregion

        #region Constructors

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PlaceTradeCommandBuilder(
            IValidatorFactory<ISimulationTradeValidationProperties> tradeValidatorFactory,
            ICheckAndCancelDisabledAssociatedStopLimitsAction checkAndCancelDisabledAssociatedStopLimitsAction,
            ITradeAction tradeAction,
            INIGOService nigoService)
        {
            _tradeValidatorFactory = tradeValidatorFactory;
            _checkAndCancelDisabledAssociatedStopLimitsAction = checkAndCancelDisabledAssociatedStopLimitsAction;
            _tradeAction = tradeAction;
            _nigoService = nigoService;
        }

        #endregion

        #region PlaceTradeCommandBuilder implementation

        public IList<ValidationFailure> Errors { [MethodImpl(MethodImplOptions.NoInlining)] private set; get; }

        protected override bool ShouldNotifyAboutLongOperation { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnActionSourceAttached(ActionSource actionSource)
        {
            // Whatever source is passed in, the base always gets PlaceTrade.
            base.OnActionSourceAttached(
                actionSource: ActionSource.PlaceTrade);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnBusyHandlerAttached(Type busyHandlerType)
        {
            // The busy handler is always IProgressBarController, regardless of the type passed in.
            base.OnBusyHandlerAttached(typeof(IProgressBarController));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnInvocationOriginAttached(InvocationOrigin invocationOrigin)
        {
            base.OnInvocationOriginAttached(invocationOrigin);

            // Forwarded so that the trade action carries the same origin when it executes.
            _tradeAction.InvocationOrigin = invocationOrigin;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override async Task ExecuteCommandAction(CancellationToken cancellationToken = default)
        {
            // Stop/limits are checked and cancelled before the trade is sent, not after.
            await _checkAndCancelDisabledAssociatedStopLimitsAction.ExecuteAsync(cancellationToken);

            ITradeResponse tradeResponse = await _tradeAction.ExecuteAsync(cancellationToken);
            // A NIGO response returns without throwing and skips the last-update handling below.
            if (_nigoService.IsNIGOResponse(tradeResponse))
            {
                return;
            }

            // Either the revert to the offer runs or the response's exceptions are thrown, never
            // both.
            if (DataContext.HasLastUpdateException)
            {
                await _tradeAction.RevertToOfferAndHandleLastUpdateExceptionAsync();
            }
            else
            {
                tradeResponse.ThrowIfAnyOrderProcessingException();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override async void Finally()
        {
            // Refresh account info because trading legal can change after placing trade.
            await (DataContext.ClientAccountViewModel?.RefreshInBackgroundAsync() ?? Task.CompletedTask);

            base.Finally();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnDataContextAttached(ITradeViewModel dataContext)
        {
            // Replaced on every attach, so validation follows the current view model.
            _tradeValidator = _tradeValidatorFactory.Create(dataContext);

            _analyticsServiceForTracking?.SetCurrentOrderState(dataContext.State);

            SetAppBoyTradeInformation(DataContext.StakeValue, DataContext.MarketPO.Market.Id);
        }

        #endregion
    }
}

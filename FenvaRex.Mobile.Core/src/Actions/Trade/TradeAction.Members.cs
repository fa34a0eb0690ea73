/*
 * Supplies TradeAction's injected user repository, its Execute entry, and helpers that reach the
 * trade ticket through the execution context's DataContext entry. ExecuteAsync builds parameters
 * from the ticket, runs them on the guarded path, and then pairs the transaction factory's request
 * with the place action's last order. ConfirmTradeRequestAsync decides whether the pre-submit
 * prompt is needed. The two publishing helpers send on the messenger.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Utils;
using FenvaRex.Mobile.Core.Actions.Trade.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Trade;
using FenvaRex.Mobile.Core.Services.Events;
using MvvmCross.Plugin.Messenger;
using FenvaRex.Mobile.Core.Common.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Trade
{
    /// <summary>
    /// The members TradeAction calls that its own file does not hold.
    /// </summary>
    public partial class TradeAction : IInjector<IUserRepository>
    {
        /// <summary>
        /// Set by Inject rather than the constructor, so AccountHolder throws until Inject has run.
        /// </summary>
        private IUserRepository _userRepository;

        public void Inject(IUserRepository service) => _userRepository = service;

        private IExecutionContext Context => ExecutionContext;

        private UserAppSettings AccountHolder => _userRepository.AppSettings;

        protected override Task Execute(ITradeParameters parameter, CancellationToken cancellationToken = default) =>
            DoAction(parameter);

        /// <summary>
        /// Write-only through ITradeAction: the value is handed to OnInvocationOriginAttached and
        /// is not kept here.
        /// </summary>
        InvocationOrigin ITradeAction.InvocationOrigin
        {
            set => OnInvocationOriginAttached(value);
        }

        public async Task<ITradeResponse> ExecuteAsync(CancellationToken cancellationToken = default)
        {
            var ticket = Ticket;
            // The cast throws if the ticket does not implement ITransactionProperties; a missing
            // quantity is sent as 0.
            var transaction = (ITransactionProperties)ticket;
            await ExecuteGuarded(new PrepareTradeTicketParams(transaction.Market, transaction.Direction, transaction.Quantity.GetValueOrDefault(),
                ticket.CancelQuoteWithSnackbar, ticket.KnockoutTransactionOption, ticket), cancellationToken);
            // Both values are read after the guarded run; ThrowIfAnyOrderProcessingException later
            // treats a null order as no failure.
            return new TradeResponse(_tradeTransactionFactory.TradeRequest, _placeTradeAction.LastTradeOrder);
        }

        /// <summary>
        /// Drops the ticket's quote and clears its last-update error flag, finishing synchronously.
        /// </summary>
        public Task RevertToOfferAndHandleLastUpdateExceptionAsync()
        {
            var ticket = Ticket;
            ticket.Quote = null;
            ticket.HasLastUpdateException = false;
            return Task.CompletedTask;
        }

        /// <summary>
        /// A trade placed from a ticket shows the pre-submit message first (as an order does in CreateOrderAction) when the
        /// client's preference asks for it; false when the user declines.
        /// </summary>
        private async Task<bool> ConfirmTradeRequestAsync()
        {
            // A soft cast: a context value that is not a transaction view model, or one with no
            // ticket, approves without a prompt.
            var tradeTicket = (ExecutionContext.Retrieve<object>(ExecutionContextKeys.DataContext, null) as ITransactionViewModelBase)?.TradeTicket;
            // Any preference result other than true, null included, also approves.
            if (tradeTicket == null || await _clientPreferencesRepository.GetPreferenceValue(Constants.PreferenceKeysStrings.ShowTradeOrderConfirmationsPrefKey, true, false) != true)
                return true;
            return await _showTradeOrderConfirmationMessageAction.ExecuteGuarded(new Options.ShowTradeOrderConfirmationMessageActionParams(tradeTicket, _tradeTransactionFactory.TradeRequest));
        }

        private ITradeViewModel Ticket => ExecutionContext.Retrieve<ITradeViewModel>(ExecutionContextKeys.DataContext);

        private void Publish(MvxMessage message) => _messenger.Publish(message);

        private void RaiseEvent(object sender, EventArgs args) => _messenger.Publish(new AppEventMessage(sender, args));
    }
}

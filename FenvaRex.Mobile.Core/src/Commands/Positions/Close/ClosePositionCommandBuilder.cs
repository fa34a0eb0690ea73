/*
 * Drives a two-tap close. The first run asks the platform for a quote and stores it on the data
 * context marked Accepted; the next run sees that status and closes against it. The per-direction
 * close commands are built in OnDataContextAttached, so a data context must be attached before the
 * command runs. Both branches share quote state on the data context: Quote, QuoteCurrentStatus,
 * IsQuotingInProgress, IsRequestSent and IsBusy. The quote's answer arrives as a messenger message
 * matched on a fresh transaction id.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2;
using FenvaRex.Mobile.Core.Actions.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Commands.Positions.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Factories.Validators.Interfaces;
using FenvaRex.Mobile.Core.Messenger.Messages.TradeV2;
using FenvaRex.Mobile.Core.Services.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Positions;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Commands.Positions.Close
{
    /// <summary>
    /// The close-position screen's close: without a quote it asks the platform for a close quote for the screen's
    /// positions and shows it; with the quote shown (the accept) it closes the positions against that quote, through
    /// the close of positions held one way (CloseSameDirectionPositionsCommandBuilder) or both ways
    /// (CloseMultiDirectionPositionsCommandBuilder).
    /// </summary>
    public class ClosePositionCommandBuilder : ClosePositionsCommandBuilderBase, IClosePositionCommandBuilder
    {
        /// <summary>
        /// How long the platform has to answer a close quote request.
        /// </summary>
        private const double QuoteRequestDeadlineSeconds = 15;

        /// <summary>
        /// Sends the quote request; its result is not used, and the answer is awaited as a
        /// messenger message instead.
        /// </summary>
        private readonly IPlaceRfqOrderV2Action _placeRfqOrderAction;
        private readonly IRfqV2UpdatesResponseHandler _rfqUpdatesResponseHandler;
        private readonly IMvxMessenger _messenger;
        private readonly ICloseSameDirectionPositionsCommandBuilder _closeSameDirectionPositionsCommandBuilder;
        private readonly ICloseMultiDirectionPositionsCommandBuilder _closeMultiDirectionPositionsCommandBuilder;
        /// <summary>
        /// Built per data context in OnDataContextAttached and null until then; CloseAgainstQuote
        /// picks one of the two.
        /// </summary>
        private IMvxAsyncCommand _closeSameDirectionPositionsCommand;
        private IMvxAsyncCommand _closeMultiDirectionPositionsCommand;

        public ClosePositionCommandBuilder(
            IPlaceRfqOrderV2Action placeRfqOrderAction,
            IRfqV2UpdatesResponseHandler rfqUpdatesResponseHandler,
            IMvxMessenger messenger,
            IClosePositionValidatorFactory closePositionValidatorFactory,
            ICloseSameDirectionPositionsCommandBuilder closeSameDirectionPositionsCommandBuilder,
            ICloseMultiDirectionPositionsCommandBuilder closeMultiDirectionPositionsCommandBuilder)
            : base(closePositionValidatorFactory)
        {
            _closeSameDirectionPositionsCommandBuilder = closeSameDirectionPositionsCommandBuilder;
            _closeMultiDirectionPositionsCommandBuilder = closeMultiDirectionPositionsCommandBuilder;
            _placeRfqOrderAction = placeRfqOrderAction;
            _rfqUpdatesResponseHandler = rfqUpdatesResponseHandler;
            _messenger = messenger;
        }

        /// <summary>
        /// The closes by direction work on the same screen.
        /// </summary>
        protected override void OnDataContextAttached(IClosePositionViewModel dataContext)
        {
            // The base attaches first, then both close commands get this same view model and the
            // ClosingPosition action source.
            base.OnDataContextAttached(dataContext);
            _closeSameDirectionPositionsCommand = _closeSameDirectionPositionsCommandBuilder
                .AttachDataContext(dataContext)
                .AttachActionSource(ActionSource.ClosingPosition)
                .BuildCommand();
            _closeMultiDirectionPositionsCommand = _closeMultiDirectionPositionsCommandBuilder
                .AttachDataContext(dataContext)
                .AttachActionSource(ActionSource.ClosingPosition)
                .BuildCommand();
        }

        protected override async Task ExecuteCommandAction(CancellationToken cancellationToken = default)
        {
            // No aggregate or a failed base validation ends the run silently, before IsBusy or any
            // quote state changes.
            if (DataContext.PositionsAggregate == null || !Validate())
            {
                return;
            }

            // The finally resets IsBusy even when the request or the close throws; the exception
            // still leaves this method.
            DataContext.IsBusy = true;
            try
            {
                // Only a stored quote marked Accepted leads to a close; a missing quote or a
                // Pending, Error or Closed status requests a new one. For example, on the first
                // tap Quote is null so a quote is requested, its answer sets Accepted, and the
                // second tap closes.
                if (DataContext.Quote != null && DataContext.QuoteCurrentStatus == QuoteStatus.Accepted)
                {
                    await CloseAgainstQuote(DataContext.Quote);
                }
                else
                {
                    await RequestQuote(cancellationToken);
                }
            }
            finally
            {
                DataContext.IsBusy = false;
            }
        }

        /// <summary>
        /// Asks for a quote to trade the positions' quantity the other way; the quote answered under the request's
        /// transaction is shown until it is accepted or cancelled.
        /// </summary>
        private async Task RequestQuote(CancellationToken cancellationToken)
        {
            var aggregate = DataContext.PositionsAggregate;
            // A null QuantityToClose means the whole aggregate: with an aggregate quantity of 10,
            // a null QuantityToClose gives 10 and a QuantityToClose of 4 gives 4.
            var quantity = DataContext.QuantityToClose ?? aggregate.Quantity.Value;
            // A new id per request lets the handler below ignore answers that belong to any other
            // request.
            var transactionId = Guid.NewGuid();
            // RunContinuationsAsynchronously keeps the rest of this method from running inline
            // inside the messenger's callback when the result is set.
            var quoted = new TaskCompletionSource<ViewTradeTicketV2RfqConfirmedMessage>(TaskCreationOptions.RunContinuationsAsynchronously);

            DataContext.IsQuotingInProgress = true;
            DataContext.IsRequestSent = true;
            DataContext.QuoteCurrentStatus = QuoteStatus.Pending;
            // Subscribing before the request goes out means an early answer is not missed; Strong
            // keeps the lambda alive until the using disposes the token, since nothing else holds
            // it.
            using (_messenger.Subscribe<ViewTradeTicketV2RfqConfirmedMessage>(message =>
                   {
                       if (message.TransactionId == transactionId)
                       {
                           // TrySetResult rather than SetResult, so a repeated answer for the same
                           // id does not throw.
                           quoted.TrySetResult(message);
                       }
                   }, MvxReference.Strong))
            {
                _rfqUpdatesResponseHandler.StartListening(transactionId);
                try
                {
                    await _placeRfqOrderAction.ExecuteGuarded(
                        new PlaceRfqOrderV2ActionParams(transactionId, aggregate.CloseOrderDirection, quantity, aggregate.Market, QuoteRequestDeadlineSeconds),
                        cancellationToken);
                    // Waits the same 15 seconds given to the platform; no answer throws
                    // TimeoutException and cancellation throws OperationCanceledException, and
                    // both go to the catch.
                    var answer = await quoted.Task.WaitAsync(TimeSpan.FromSeconds(QuoteRequestDeadlineSeconds), cancellationToken);

                    // One answered price serves as both bid and offer, and a null price becomes 0.
                    DataContext.Quote = new QuoteChange
                    {
                        QuoteId = (int)answer.QuoteId,
                        MarketId = aggregate.Market.Id,
                        BidPrice = answer.Price ?? 0,
                        OfferPrice = answer.Price ?? 0,
                        Quantity = quantity,
                        StatusId = QuoteStatus.Accepted,
                        RequestDateTimeUTC = DateTime.UtcNow
                    };
                    DataContext.QuoteCurrentStatus = QuoteStatus.Accepted;
                }
                catch
                {
                    // Any failure of the request or the wait marks the quote as Error, so the next
                    // run requests again; the exception is rethrown.
                    DataContext.IsQuotingInProgress = false;
                    DataContext.QuoteCurrentStatus = QuoteStatus.Error;
                    throw;
                }
                finally
                {
                    _rfqUpdatesResponseHandler.StopListening();
                }
            }
        }

        /// <summary>
        /// Closes the positions at the quote, one way or both ways as they are held; the quote is used up whatever the
        /// platform answers.
        /// </summary>
        private async Task CloseAgainstQuote(QuoteChange quote)
        {
            // Positions held one way use the same-direction close and all others the
            // multi-direction one, both of them the commands built on attach.
            var closeCommand = DataContext.PositionsAggregate.IsOneDirection
                ? _closeSameDirectionPositionsCommand
                : _closeMultiDirectionPositionsCommand;
            try
            {
                await closeCommand.ExecuteAsync();
            }
            finally
            {
                // Clearing the quote and marking it Closed in finally sends the next run back to
                // requesting a quote, even after a failed close.
                DataContext.CancelQuote();
                DataContext.QuoteCurrentStatus = QuoteStatus.Closed;
            }
        }
    }
}

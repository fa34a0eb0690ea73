/*
 * Quick close for a non-crypto position row: after the shared base steps, it checks whether the
 * market needs a confirmation, may show a dialog and wait for its answer, then closes in two calls
 * and shows a success or error popup. Confirmation is asked only for binary, spread and wager
 * markets, when the close-trade confirmation preference reads true or cannot be read. A declined
 * or missing answer shows a close-cancelled popup and nothing is closed. The close first sends the
 * same-direction deals and related positions, and only after that succeeds the opposite-direction
 * ones, merging both answers into one response.
 */
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using MapsterMapper;
using MvvmCross.Plugin.Messenger;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Responses;
using FenvaRex.Mobile.Core.Commands.Positions.Close.Base;
using FenvaRex.Mobile.Core.Commands.Positions.Close.Interfaces;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Exceptions;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Core.Services.PerformanceKPI.Interfaces;
using static FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums.ActionSource;
using SOLRIRO.Common;
using Solriro.Configuration.Namespaces;

namespace FenvaRex.Mobile.Core.Commands.Positions.Close
{
    /// <summary>
    /// Quick close for non-crypto positions: it may ask for confirmation, then closes the
    /// same-direction part and the opposite-direction part in turn and shows a success or error
    /// popup.
    /// </summary>
    public class QuickClosePositionCommandBuilder : QuickClosePositionCommandBuilderBase, IQuickClosePositionCommandBuilder
    {
        private readonly IPositionsAggregateFactory _positionsAggregateFactory;
        private readonly IMapper _mapper;
        private readonly ICloseSameDirectionPositionsAction _closeSameDirectionPositionsAction;
        private readonly ICloseMultiDirectionPositionsAction _closeMultiDirectionPositionsAction;
        private readonly IClientPreferencesRepository _clientPreferencesRepository;
        private readonly IUserRepository _userRepository;
        private readonly IPerformanceKPIService _performanceKpiService;

        /// <summary>
        /// Closing, active, related, rollover and history positions open the position origins; any
        /// other source, square-off exposure included, goes to the base class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnActionSourceAttached(ActionSource actionSource)
        {
            switch (actionSource)
            {
                case ClosingPosition:
                case ActivePosition:
                case RelatedPosition:
                case RolloverPosition:
                case HistoryPosition:
                    AllowPositionInvocationOrigin();
                    break;

                default:
                    base.OnActionSourceAttached(actionSource);
                    break;
            }
        }

        /// <summary>
        /// The position screen and position details screen are accepted with no extra transactions;
        /// other origins go to the base class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnInvocationOriginAttached(InvocationOrigin invocationOrigin)
        {
            switch (invocationOrigin)
            {
                case InvocationOrigin.PositionScreen:
                case InvocationOrigin.PositionDetailsScreen:
                    break;

                default:
                    base.OnInvocationOriginAttached(invocationOrigin);
                    break;
            }
        }

        /// <summary>
        /// The item's market drives the confirmation check, while the item itself is read as a
        /// positions aggregate for its close parameter.
        /// </summary>
        protected override async Task ExecuteCommandAction(IPOBase item, CancellationToken cancellationToken = default)
        {
            await base.FireAsync(item, cancellationToken);

            await ExecuteQuickCloseActionAsync(item as IPositionsAggregatePO, item.Market, cancellationToken);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private async Task ExecuteQuickCloseActionAsync(
            IPositionsAggregatePO positionsAggregatePO,
            IMarket market,
            CancellationToken cancellationToken)
        {
            // For a spread market, a stored preference of true brings up the dialog and false
            // closes at once; any market that is not binary, spread or wager closes with no
            // dialog.
            if (await IsQuickCloseConfirmationRequired(market))
            {
                // The as cast gives null when the dialog answers with any other result type, and
                // that null is treated like a declined close.
                var message = await GetActionReceivedMessage(cancellationToken) as QuickCloseActionConfirmationReceived;

                if (message.IsNotNull() && message.Data.QuickCloseActionConfirmed)
                {
                    var closePositionsParameter = positionsAggregatePO.ClosePositionsParameter;
                    // The deal-ticket KPI for the confirmed market is dropped before the close
                    // begins.
                    CancelMeasureDealTicketIfQuoteRequested(message);

                    EchoInitiateQuickClose(closePositionsParameter);

                    await HandleBehaviour(closePositionsParameter, cancellationToken);

                    return;
                }

                await SendMessageQuickCloseActionFailed(cancellationToken);
                return;
            }

            // Without a required confirmation, the close parameter goes straight to the close.
            await HandleBehaviour(positionsAggregatePO.ClosePositionsParameter, cancellationToken);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CancelMeasureDealTicketIfQuoteRequested(MvvmCross.Plugin.Messenger.MvxMessage message)
        {
            // The KPI key is the confirmed market's id cast to HashCode; the cast to the
            // confirmation message relies on the caller having checked the type already.
            var performanceKpiHashCode = (HashCode)((QuickCloseActionConfirmationReceived)message).MarketId;

            // Cancelling only when the KPI exists means a market with no deal-ticket measurement
            // running is left alone.
            if (_performanceKpiService.KpiExists(performanceKpiHashCode,
                SolriroKpiOperations.MeasureDealTicket))
            {
                _performanceKpiService.CancelKpi(performanceKpiHashCode, SolriroKpiOperations.MeasureDealTicket);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private async Task<bool> IsQuickCloseConfirmationRequired(IMarket market)
        {
            // A stored true maps to false and a stored false to true; a failed read also maps to
            // false.
            var result = (await _clientPreferencesRepository.GetPreferenceAsync<bool>(
                PreferenceScopes.CloseTradeConfirmation,
                PreferenceKeys.CloseTradeConfirmation))
                .Match(data => !data,
                    exception => false);

            // Only these three product types can need a confirmation.
            var closingMarketIsOfBinarySpreadWagerType = market.ProductType.Equals(ProductType.Binary) ||
                                                         market.ProductType.Equals(ProductType.Spread) ||
                                                         market.ProductType.Equals(ProductType.Wager);

            // A stored true gives result false, so a binary market needs confirmation; a stored
            // false gives result true, so no market does.
            return !result && closingMarketIsOfBinarySpreadWagerType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private async Task<IDialogResult> GetActionReceivedMessage(CancellationToken cancellationToken)
        {
            // The dialog request carries this command's source and origin plus the user's
            // preference for showing close-trade disclaimer messages; that read uses
            // ConfigureAwait(false), so the rest of the method may resume off the original
            // context.
            var navigateToDialogPopupRequest = new NavigateToDialogPopupRequest
            {
                ActionSource = ActionSource,
                InvocationOrigin = InvocationOrigin,
                CloseTradeDisclaimerPopupMessages = await _userRepository.GetPreferenceAsync<bool>(
                                                                              UserPreferenceKeys
                                                                                 .ShowCloseTradeDisclaimerPopupMessages)
                                                                          .ConfigureAwait(false)
            };

            // Waits for the dialog view model to answer and returns that answer as the dialog
            // result.
            return await _navigatorAction.CommunicateWithViewModelAsync<IDialogResult>(
                navigateToDialogPopupRequest,
                cancellationToken);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private async Task SendMessageQuickCloseActionFailed(CancellationToken cancellationToken)
        {
            // The popup shows a close-cancelled message under the close title, with a single OK
            // button.
            var request = new NavigateToPopUpDialogRequest(PositionPopupMessageKeys.CloseTitle, PositionPopupMessageKeys.CloseCancelled);
            request.AddOkButton(ActionSource, InvocationOrigin);

            await _navigatorAction.NavigateAsync<PopUpDialogViewModel>(request, cancellationToken);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private async Task HandleBehaviour(ClosePositionsParameter closePositionsParameter, CancellationToken cancellationToken)
        {
            // A close-trade KPI, keyed by the market identifier and the API request match-up
            // operation, starts before the request goes out.
            _performanceKpiService.StartKpi((HashCode)PerformanceKPIHashCodeGenerator.GetPerformanceKpiHashCode((SolriroKpiTypes.Timings.CloseTrade), closePositionsParameter.Position.MarketInfo.MarketIdentifier, SolriroKpiOperations.ApiRequestMatchUp));
            var response = await PerformCloseRequestAsync(closePositionsParameter, cancellationToken);

            // The popup tasks are started but not awaited, so this method returns once the close
            // request is done rather than when a popup shows; a BaseDomainException failure shows
            // no popup here, and any other exception is logged and shown.
            response.Match(
                resp => HandleSuccess(),
                ex => _ = ex is BaseDomainException ? Task.CompletedTask : HandleException(ex));

            // Logs the market id and the exception details, then shows the generic trade error
            // popup.
            async Task HandleException(Exception ex)
            {
                _logService.Log(ex, $"An issue has arisen whilst attempting to closing position/s of market - {closePositionsParameter.Position.MarketInfo.MarketId} {System.Environment.NewLine} Details {ex}");

                var request = new NavigateToPopUpDialogRequest
                {
                    ActionSource = ActionSource,
                    InvocationOrigin = InvocationOrigin,
                    ViewModelTitleKey = $"{CoreConstants.TradeTicket.CommonTradeTicket}.{CoreConstants.TradeTicket.Strings.TradeErrorTitle}",
                    ViewModelMessageKey = $"{CoreConstants.TradeTicket.CommonTradeTicket}.{CoreConstants.TradeTicket.Strings.DefaultTradeError}",
                    ShowCloseAsCrossIcon = true,
                    CanClose = true
                };

                // The OK button uses the order action source and DismissAll.
                request.ButtonsList.Add(new NavigateToPopUpDialogButton(CoreConstants.TradeTicket.ContingentOrder.Ok,
                    ActionSource.Order,
                    invocationOrigin: InvocationOrigin,
                    routerResultChange: RouterResultChange.DismissAll,
                    iOSAccessibilityIdentifier: "OkButton"));

                await _navigatorAction.NavigateAsync<PopUpDialogViewModel>(
                    request,
                    cancellationToken
                );
            }

            // Success shows an alert popup with the close-trade success message and an OK button
            // that also uses DismissAll.
            async Task HandleSuccess()
            {
                var request = new NavigateToPopUpDialogRequest
                {
                    ActionSource = ActionSource,
                    InvocationOrigin = InvocationOrigin,
                    ViewModelTitleKey = ClientConstants.Disclaimer.AlertTitle,
                    ViewModelMessageKey = ClientConstants.GeneralConstants.CloseTradeSuccess,
                    ShowCloseAsCrossIcon = true,
                    CanClose = true
                };

                request.ButtonsList.Add(new NavigateToPopUpDialogButton(ClientConstants.GeneralConstants.Ok,
                    ActionSource.Order,
                    invocationOrigin: InvocationOrigin,
                    routerResultChange: RouterResultChange.DismissAll,
                    iOSAccessibilityIdentifier: "OkButton"));

                await _navigatorAction.NavigateAsync<PopUpDialogViewModel>(request, cancellationToken);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private async Task<Result<MultiDirectionClosePositionResponse>> PerformCloseRequestAsync(
            ClosePositionsParameter closePositionsParameter,
            CancellationToken cancellationToken)
        {
            // A working order skips both actions and returns an empty successful response, which
            // the caller still reports as a success.
            if (closePositionsParameter.Position.IsWorkingOrder)
            {
                return new MultiDirectionClosePositionResponse([]);
            }

            // The first call sends only the related positions and deals in the main position's
            // own direction, through the same-direction action.
            var closableRelatedPositions = closePositionsParameter.Position.RelatedPositions
                .Where(p => p.Direction == closePositionsParameter.Position.Direction)
                .ToList();
            // Example: a buy main position with related positions buy, sell, sell and deals buy,
            // sell sends one related position and one deal here; the second call then gets two
            // positions and one deal.
            var closableDeals = closePositionsParameter.Deals
                .Where(d => d.Direction == closePositionsParameter.Position.Direction)
                .ToList();

            _closeSameDirectionPositionsAction.ActionSource = ActionSource;
            _closeSameDirectionPositionsAction.Route = Route;
            _closeSameDirectionPositionsAction.InvocationOrigin = InvocationOrigin;
            // The main position stays the parameter's position in both calls; only the deal list
            // differs.
            _closeSameDirectionPositionsAction.ClosePositionsParameter = new ClosePositionsParameter(closePositionsParameter.Position, closableDeals);
            _closeSameDirectionPositionsAction.PositionPos = closableRelatedPositions;

            // If this first call fails, its exception becomes the invalid result and the
            // opposite-direction call is never made.
            var response = await _closeSameDirectionPositionsAction.CloseSameDirectionPositionAsync(cancellationToken);

            return await response.Match<Task<Result<MultiDirectionClosePositionResponse>>>(
                async res =>
                {
                    // The same-direction answer is mapped into the multi-direction response type
                    // so that the second answer can be added to it.
                    var closeMultiDirectionPositionResult = _mapper.Map<MultiDirectionClosePositionResponse>(res);
                    // The second call gets the positions and deals opposite to the main
                    // position's direction, through the multi-direction action.
                    var positionsToBeClosedWithOppositeDirection = closePositionsParameter.Position.RelatedPositions
                        .Where(p => p.Direction != closePositionsParameter.Position.Direction)
                        .ToList();
                    var dealsToBeClosedWithOppositeDirection = closePositionsParameter.Deals
                        .Where(d => d.Direction != closePositionsParameter.Position.Direction)
                        .ToList();

                    // Each action holds its own properties, so source, route and origin are set
                    // again on this one.
                    _closeMultiDirectionPositionsAction.ActionSource = ActionSource;
                    _closeMultiDirectionPositionsAction.Route = Route;
                    _closeMultiDirectionPositionsAction.InvocationOrigin = InvocationOrigin;
                    _closeMultiDirectionPositionsAction.ClosePositionsParameter = new ClosePositionsParameter(closePositionsParameter.Position, dealsToBeClosedWithOppositeDirection);
                    _closeMultiDirectionPositionsAction.PositionPos = positionsToBeClosedWithOppositeDirection;

                    var multiDirectionResult = await _closeMultiDirectionPositionsAction.CloseMultiDirectionPositionAsync(cancellationToken);

                    // A successful second call is stored in MultiDirection on a copy of the mapped
                    // answer; a failed one makes the whole result invalid, even though the first
                    // close has already gone through.
                    return multiDirectionResult.Match(
                        multiRes => closeMultiDirectionPositionResult with { MultiDirection = multiRes },
                        Result<MultiDirectionClosePositionResponse>.Invalid);
                },
                exception => Task.FromResult(Result<MultiDirectionClosePositionResponse>.Invalid(exception)));
        }
    }
}

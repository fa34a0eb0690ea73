/*
 * Closes a position screen's positions held in both buy and sell directions through one
 * multi-direction close action. Attaching an action source decides which invocation origins are
 * allowed: the listed position-related sources open position origins, and all others are left to
 * the base class. On run, the command starts close-trade KPI tracking, marks the screen busy and
 * checks that the aggregate, its market and the market price exist. It then copies the screen's
 * aggregate, positions to close, route and origin into the action and awaits it. The result either
 * clears the busy state and close progress, or passes the failure to the screen.
 */
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Commands.Positions.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Factories.Validators.Interfaces;
using FenvaRex.Mobile.Core.Services.PerformanceKPI.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Positions;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using static FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums.ActionSource;
using FenvaRex.Mobile.Core.Actions.Transactions.Responses;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Models.Trade;
using SOLRIRO.Common;

namespace FenvaRex.Mobile.Core.Commands.Positions.Close
{
    public class CloseMultiDirectionPositionsCommandBuilder : ClosePositionsCommandBuilderBase, ICloseMultiDirectionPositionsCommandBuilder
    {
        private readonly ICloseMultiDirectionPositionsAction _closeMultiDirectionPositionsAction;
        private readonly IPerformanceKPIService _performanceKpiService;

        public CloseMultiDirectionPositionsCommandBuilder(ICloseMultiDirectionPositionsAction closeMultiDirectionPositionsAction, IPerformanceKPIService performanceKpiService,
            IClosePositionValidatorFactory closePositionValidatorFactory)
            : base(closePositionValidatorFactory)
        {
            _closeMultiDirectionPositionsAction = closeMultiDirectionPositionsAction;
            _performanceKpiService = performanceKpiService;
        }

        /// <summary>
        /// The nine listed sources all open the position invocation origins; any other source goes
        /// to the base class, which decides whether it is accepted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnActionSourceAttached(ActionSource actionSource)
        {
            switch (actionSource)
            {
                case Order:
                case ActivePosition:
                case RelatedPosition:
                case RolloverPosition:
                case ClosingPosition:
                case HistoryPosition:
                case ContractExpiry:
                case ProductSearchTab:
                case SquareOffExposure:
                    AllowPositionInvocationOrigin();
                    break;

                default:
                    base.OnActionSourceAttached(actionSource);
                    break;
            }
        }

        protected override async Task ExecuteCommandAction(CancellationToken cancellationToken = default)
        {
            // Tracking starts before the screen turns busy and stops right after the action
            // returns, so the measured span covers the checks, the action setup and the close
            // request itself.
            _performanceKpiService.StartTracking(PerformanceKPIType.CloseTrade, PerformanceKPIContextType.NewOrder);
            DataContext.IsBusy = true;

            Liability();
            
            _closeMultiDirectionPositionsAction.ActionSource = ActionSource;
            // The router change here is PopOnce, unlike the DismissAll used by the quick-close
            // popups.
            _closeMultiDirectionPositionsAction.RouterResultChange = RouterResultChange.PopOnce;
            // A close quote is asked one way, so positions held both ways close at the market's price.
            _closeMultiDirectionPositionsAction.ClosePositionsParameter = new ClosePositionsParameter(DataContext.PositionsAggregate, DataContext.PositionsToClose);
            // The action gets every position in the aggregate, while the parameter above pairs the
            // aggregate with only the positions the screen marked to close.
            _closeMultiDirectionPositionsAction.PositionPos = DataContext.PositionsAggregate.Positions;
            // Trailing-stop mode is on when at least one position to close has trailing points:
            // with three positions where only one returns a non-null value, this is true.
            _closeMultiDirectionPositionsAction.IsTrailingStop = DataContext.PositionsToClose.Any(position => position.GetTrailingPoints() != null);
            _closeMultiDirectionPositionsAction.Route = Route;
            _closeMultiDirectionPositionsAction.InvocationOrigin = InvocationOrigin;

            var response = await _closeMultiDirectionPositionsAction.CloseMultiDirectionPositionAsync(cancellationToken);
            _performanceKpiService.StopTracking(PerformanceKPIType.CloseTrade);

            // Only one branch runs: a response value goes to the local result handler, an
            // exception to the failure handler.
            response.Match(
                result => HandleClosePositionResult(DataContext, result),
                exception => HandleExceptionResult(exception));

            // The positions, their market and its price must be there; the check runs before any
            // action property is set.
            void Liability() => Solriro.CrossCutting.DataFlow.Validation.IsValid(
                DataContext.PositionsAggregate != null &&
                DataContext.PositionsAggregate.Market != null &&
                DataContext.PositionsAggregate.Market.MarketPrice != null
            );

            void HandleClosePositionResult(IClosePositionViewModel viewModel, MultiDirectionClosePositionResponse multiDirectionClosePositionResponse)
            {
                // The screen leaves its busy state and hides its close progress, unless an error
                // is showing, once the response holds entries.
                if (multiDirectionClosePositionResponse.Responses.Any())
                {
                    viewModel.IsBusy = false;
                    viewModel.HideClosePositionProgressIfNotErrored();
                }
            }

            // The exception itself is not inspected; the screen's own failure handler decides how
            // to react.
            void HandleExceptionResult(System.Exception exception)
                => DataContext.HandleClosingPositionFailure();
        }
    }
}

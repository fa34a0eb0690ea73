/*
 * Closes the selected positions by loading the screen's positions, deals and quote into a shared
 * close action and awaiting its same-direction close call. Attaching an action source sets which
 * invocation origins are allowed. On execute it starts the close-trade KPI, marks the view busy,
 * checks its inputs, fills the action's properties, awaits the close and stops the KPI. A
 * successful response with any entries clears the busy state and progress. A failed one is passed
 * to the view model's closing-failure handler.
 */
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Responses;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Models.Trade;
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
using SOLRIRO.Common;

namespace FenvaRex.Mobile.Core.Commands.Positions.Close
{
    /// <summary>
    /// Closes the selected position with its related positions and deals through the same-direction
    /// close action.
    /// </summary>
    public class CloseSameDirectionPositionsCommandBuilder : ClosePositionsCommandBuilderBase, ICloseSameDirectionPositionsCommandBuilder
    {
        /// <summary>
        /// One action instance serves every execution, so its properties are overwritten before
        /// each close call.
        /// </summary>
        private readonly ICloseSameDirectionPositionsAction _closeSameDirectionPositionsAction;
        private readonly IPerformanceKPIService _performanceKpiService;

        public CloseSameDirectionPositionsCommandBuilder(ICloseSameDirectionPositionsAction closeSameDirectionPositionsAction, IPerformanceKPIService performanceKpiService,
            IClosePositionValidatorFactory closePositionValidatorFactory)
            : base(closePositionValidatorFactory)
        {
            _closeSameDirectionPositionsAction = closeSameDirectionPositionsAction;
            _performanceKpiService = performanceKpiService;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnActionSourceAttached(ActionSource actionSource)
        {
            // The listed sources allow the position origin; any other source is left to the base
            // class to decide.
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

        /// <summary>
        /// The KPI is started and the view marked busy before parameters are checked.
        /// </summary>
        protected override async Task ExecuteCommandAction(CancellationToken cancellationToken = default)
        {
            // The KPI is stopped only after the awaited close returns, so the timed span covers
            // the checks and the close call.
            _performanceKpiService.StartTracking(PerformanceKPIType.CloseTrade, PerformanceKPIContextType.NewOrder);
            DataContext.IsBusy = true;

            ValidateParameters();

            _closeSameDirectionPositionsAction.ActionSource = ActionSource;
            // The screen's quote goes into the parameter, which is why the checks below require
            // it.
            _closeSameDirectionPositionsAction.ClosePositionsParameter = new ClosePositionsParameter(DataContext.PositionsAggregate, DataContext.PositionsToClose, DataContext.Quote);
            // All positions in the aggregate are passed here, not only the ones chosen to close.
            _closeSameDirectionPositionsAction.PositionPos = DataContext.PositionsAggregate.Positions;
            _closeSameDirectionPositionsAction.Route = Route;
            _closeSameDirectionPositionsAction.InvocationOrigin = InvocationOrigin;

            // The action reads the properties set above, so they must all be assigned before this
            // call.
            var response = await _closeSameDirectionPositionsAction.CloseSameDirectionPositionAsync(cancellationToken);
            _performanceKpiService.StopTracking(PerformanceKPIType.CloseTrade);

            // A success goes to HandleResult with the response; a failure drops the exception and
            // hands off to the view model.
            response.Match(result => HandleResult(DataContext, result), exception => HandleException(exception));

            // Needs the positions, their market and a quote before the close request is built.
            void ValidateParameters()
            {
                // This requires a quote rather than a market price, since the quote is what the
                // close parameter uses.
                Solriro.CrossCutting.DataFlow.Validation.IsValid(
                    DataContext.PositionsAggregate != null &&
                    DataContext.PositionsAggregate.Market != null &&
                    DataContext.Quote != null
                );
            }

            void HandleResult(IClosePositionViewModel viewModel, SameDirectionClosePositionResponse sameDirectionClosePositionResponse)
            {
                // With an empty response list the view stays busy and the progress stays shown.
                if (sameDirectionClosePositionResponse.Responses.Any())
                {
                    viewModel.IsBusy = false;
                    viewModel.HideClosePositionProgressIfNotErrored();
                }
            }

            // The exception itself is not inspected; every failure is handled the same way.
            void HandleException(System.Exception exception)
                => DataContext.HandleClosingPositionFailure();
        }
    }
}

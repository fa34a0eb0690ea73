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
using FenvaRex.Mobile.Core.Commands.Positions.Close.Base;
using SOLRIRO.Common;

namespace FenvaRex.Mobile.Core.Commands.Positions.Close
{
    /// <summary>
    /// Closes the selected position together with its related positions and deals through the
    /// multi-direction close action.
    /// </summary>
    public class CloseMultiDirectionPositionsCommandBuilder : ClosePositionsCommandBuilderBase, ICloseMultiDirectionPositionsCommandBuilder
    {
        private readonly ICloseMultiDirectionPositionsAction _closeMultiDirectionPositionsAction;
        private readonly IPerformanceKPIService _performanceKpiService;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnActionSourceAttached(ActionSource actionSource)
        {
            // Listed sources allow the position origin; any other source is passed to the base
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

        protected override async Task ExecuteCommandAction(CancellationToken cancellationToken = default)
        {
            // The close-trade KPI starts before validation, so a failed validation leaves a
            // started KPI behind.
            _performanceKpiService.StartKpi((HashCode)PerformanceKPIHashCodeGenerator.GetPerformanceKpiHashCode((SolriroKpiTypes.Timings.CloseTrade), DataContext.Position.MarketInfo.MarketIdentifier, SolriroKpiOperations.ApiRequestMatchUp));
            DataContext.IsBusy = true;

            Liability();
            
            _closeMultiDirectionPositionsAction.ActionSource = ActionSource;
            // PopOnce removes only the close screen after the close finishes.
            _closeMultiDirectionPositionsAction.RouterResultChange = RouterResultChange.PopOnce;
            _closeMultiDirectionPositionsAction.ClosePositionsParameter = new ClosePositionsParameter(DataContext.Position, DataContext.Deals);
            _closeMultiDirectionPositionsAction.PositionPos = DataContext.RelatedPositions;
            _closeMultiDirectionPositionsAction.IsTrailingStop = DataContext.TrailingStopOrder.IsNotNull();
            _closeMultiDirectionPositionsAction.Route = Route;
            _closeMultiDirectionPositionsAction.InvocationOrigin = InvocationOrigin;

            var response = await _closeMultiDirectionPositionsAction.CloseMultiDirectionPositionAsync(cancellationToken);

            response.Match(
                result => HandleClosePositionResult(DataContext, result),
                exception => HandleExceptionResult(exception));

            // The position must have an edit liability, market info and a quote; the check runs
            // before any action property is set.
            void Liability() => Solriro.CrossCutting.DataFlow.Validation.IsValid(
                DataContext.Position.EditPositionLiability.IsNotNull() &&
                DataContext.Position.MarketInfo.IsNotNull() &&
                DataContext.Position.MarketInfo.Quote.IsNotNull()
            );

            void HandleClosePositionResult(IClosePositionViewModel viewModel, MultiDirectionClosePositionResponse multiDirectionClosePositionResponse)
            {
                // The busy state and progress are cleared only when at least one response came
                // back; an empty response list leaves the view busy.
                if (multiDirectionClosePositionResponse.Responses.Any())
                {
                    viewModel.IsBusy = false;
                    viewModel.HideClosePositionProgressIfNotErrored();
                }
            }

            void HandleExceptionResult(System.Exception exception)
                => DataContext.HandleClosingPositionFailure();
        }
    }
}

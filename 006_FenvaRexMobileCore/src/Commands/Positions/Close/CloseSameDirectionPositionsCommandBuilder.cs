using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Responses;
using FenvaRex.Mobile.Core.Commands.Positions.Close.Base;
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
        private readonly ICloseSameDirectionPositionsAction _closeSameDirectionPositionsAction;
        private readonly IPerformanceKPIService _performanceKpiService;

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

        /// <summary>
        /// The KPI is started and the view marked busy before parameters are checked.
        /// </summary>
        protected override async Task ExecuteCommandAction(CancellationToken cancellationToken = default)
        {
            _performanceKpiService.StartKpi((HashCode)PerformanceKPIHashCodeGenerator.GetPerformanceKpiHashCode((SolriroKpiTypes.Timings.CloseTrade), DataContext.Position.MarketInfo.MarketIdentifier, SolriroKpiOperations.ApiRequestMatchUp));
            DataContext.IsBusy = true;

            ValidateParameters();

            _closeSameDirectionPositionsAction.ActionSource = ActionSource;
            _closeSameDirectionPositionsAction.ClosePositionsParameter = new ClosePositionsParameter(DataContext.Position, DataContext.Deals);
            _closeSameDirectionPositionsAction.PositionPos = DataContext.RelatedPositions;
            _closeSameDirectionPositionsAction.Route = Route;
            _closeSameDirectionPositionsAction.InvocationOrigin = InvocationOrigin;

            var response = await _closeSameDirectionPositionsAction.CloseSameDirectionPositionAsync(cancellationToken);

            response.Match(result => HandleResult(DataContext, result), exception => HandleException(exception));

            // Needs a liability, market info and a quote on the position before the close request
            // is built.
            void ValidateParameters()
            {
                Validation.IsValid(
                    DataContext.Position.EditPositionLiability.IsNotNull() &&
                    DataContext.Position.MarketInfo.IsNotNull() &&
                    DataContext.Position.MarketInfo.Quote.IsNotNull()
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

            void HandleException(System.Exception exception)
                => DataContext.HandleClosingPositionFailure();
        }
    }
}

/*
 * Shared contract for position details screens. It holds the positions aggregate both as the
 * domain model and as its presentation object, and exposes the first position's presentation
 * object, the market presentation object, a refresh command and RefreshItems.
 */
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Charts.Interfaces;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    public interface IPositionDetailsViewModelBase : IChartContainerViewModelBase, IPositionDetailsSummaryPOOwner
    {
        IPositionsAggregatePO PositionsAggregatePO { get; set; }

        IPositionPO FirstPositionPO { get; }

        IMarketPO MarketPO { get; }

        /// <summary>
        /// The positions shown; setting it rebuilds the summary and refreshes the screen.
        /// </summary>
        IPositionsAggregate PositionsAggregate { get; set; }

        IMvxAsyncCommand RefreshPositionCommand { get; }

        void RefreshItems();
    }
}

using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Charts.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    public interface IPositionDetailsViewModelBase : IChartContainerViewModelBase, IPositionDetailsSummaryPOOwner
    {
        /// <summary>
        /// Settable, unlike the other members, so the aggregate can be swapped after construction.
        /// </summary>
        IPositionsAggregatePO PositionsAggregatePO { get; set; }

        IPositionPO FirstPositionPO { get; }

        IMarketPO MarketPO { get; }

        void RefreshItems();
    }
}

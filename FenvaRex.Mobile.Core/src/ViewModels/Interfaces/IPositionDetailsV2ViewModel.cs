/*
 * Contract for a second position details view model, which adds only the market to the shared
 * position details, chart and summary members.
 */
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Charts.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    public interface IPositionDetailsV2ViewModel : IPositionDetailsViewModelBase, IChartContainerViewModelBase,
        IPositionDetailsSummaryPOOwner
    {
        IMarket Market { get; }
    }
}

using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.Services.Charts.Interfaces;
using MvvmCross.Navigation;
using SOLRIRO.Analytics;

namespace FenvaRex.Mobile.Core.Commands.MarketDetails.Interfaces
{
    /// <summary>
    /// Builds the command of NavigateToFullscreenChartCommandBuilder.
    /// </summary>
    public interface INavigateToFullscreenChartCommandBuilder : IAsyncGuardedDataContextCommandBuilder<IMarketDetailsPO, bool>
    {
    }
}

using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.NavigationParams;

namespace FenvaRex.Mobile.Core.Actions.MarketDetails
{
    public partial class NavigateToMarketOverviewAction
    {
        /// <summary>
        /// The market named by its id is read from the markets repository, and its overview opened.
        /// </summary>
        protected override async Task Execute(MarketOverviewPrepareParamsV2 parameter, CancellationToken cancellationToken = default)
        {
            var market = await _marketsRepository.GetMarketById(parameter.MarketId, cancellationToken);
            await _navigateToMarketOverviewCommandBuilder.BuildCommand().ExecuteAsync(new MarketOverviewPrepareParams(market));
        }
    }
}

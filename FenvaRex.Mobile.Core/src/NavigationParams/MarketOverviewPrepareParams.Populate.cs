using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.NavigationParams.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.ViewModels.MarketDetails;

namespace FenvaRex.Mobile.Core.NavigationParams
{
    public partial class MarketOverviewPrepareParams
    {
        /// <summary>
        /// The overview of a market named by its id alone: the screen reads the market itself.
        /// </summary>
        public MarketOverviewPrepareParams()
        {
            _initialScreen = MarketOverviewInitialScreen.Prices;
        }

        public int MarketId { get; set; }

        /// <summary>
        /// Where the overview was asked for.
        /// </summary>
        public ActionSource ActiveAction { get; set; }

        public void Populate(MarketOverviewViewModel viewModel)
        {
            viewModel.InitialScreen = InitialScreen;
            if (Market != null)
            {
                viewModel.Market = new MarketPO(Market);
            }
        }
    }
}

using FenvaRex.Mobile.Core.Actions.Markets.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.MetaTrader
{
    /// <summary>
    /// The MetaTrader user's research tab: the shared market analysis screen.
    /// </summary>
    public class MarketAnalysisMetaTraderViewModel : MarketAnalysisViewModel
    {
        public MarketAnalysisMetaTraderViewModel(IPrepareMarketAnalysisAction prepareMarketAnalysisAction)
            : base(prepareMarketAnalysisAction)
        {
        }
    }
}

/*
 * Registers the MetaTrader market analysis screen as a bottom tab, with all behaviour inherited
 * from MarketAnalysisViewControllerBase.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.ViewModels.MetaTrader;
using FenvaRex.Mobile.iOS.ViewControllers.Markets.MarketAnalysis;
using MvvmCross.Platforms.Ios.Presenters.Attributes;

namespace FenvaRex.Mobile.iOS.ViewControllers.News
{
    /// <summary>
    /// The tab name is the fixed text "Research", while the icon names stay Market_Analysis.
    /// </summary>
    [MvxTabPresentation(ViewModelType = typeof(MarketAnalysisMetaTraderViewModel), TabName = "Research", TabIconName = "Market_Analysis", TabSelectedIconName = "Market_Analysis", TabAccessibilityIdentifier = "BottomTabMarketAnalysisMetaTrader")]
    public class MarketAnalysisMetaTraderViewController : MarketAnalysisViewControllerBase<MarketAnalysisMetaTraderViewModel>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MarketAnalysisMetaTraderViewController()
        {
        }
    }
}

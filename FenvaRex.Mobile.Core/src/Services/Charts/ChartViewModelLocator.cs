using FenvaRex.Mobile.Core.Services.Charts.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Charts;
using MvvmCross.IoC;

namespace FenvaRex.Mobile.Core.Services.Charts
{
    /// <summary>
    /// Makes each chart panel a market chart of its own.
    /// </summary>
    public class ChartViewModelLocator : IChartViewModelLocator
    {
        private readonly IMvxIoCProvider _ioCProvider;

        public ChartViewModelLocator(IMvxIoCProvider ioCProvider)
        {
            _ioCProvider = ioCProvider;
        }

        public MarketChartViewModel Locate() => (MarketChartViewModel)_ioCProvider.IoCConstruct(typeof(MarketChartViewModel));
    }
}

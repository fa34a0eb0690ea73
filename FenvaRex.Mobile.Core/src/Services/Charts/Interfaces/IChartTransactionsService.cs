using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Models.Chart.Interfaces;

namespace FenvaRex.Mobile.Core.Services.Charts.Interfaces
{
    /// <summary>
    /// The transactions a screen's chart shows.
    /// </summary>
    public interface IChartTransactionsService
    {
        /// <summary>
        /// The source's orders, its positions with their current P&amp;L and its market's precision.
        /// </summary>
        Task<IChartData> GetChartData(IChartDataSource source);

        /// <summary>
        /// The market's open positions with their current P&amp;L and its working orders, at the market's precision.
        /// </summary>
        Task<IChartData> GetChartData(IMarket market);
    }
}

using System.Threading;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Services.Charts.Interfaces
{
    /// <summary>
    /// What callers of the market chart service use of it.
    /// </summary>
    public interface IMarketChartService
    {
        Task ResetPanels(CancellationToken cancellationToken = default);
    }
}

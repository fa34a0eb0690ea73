using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    /// <summary>
    /// The charting service resolved at start; nothing asks it anything yet.
    /// </summary>
    [SingleInstanceIoCRegistration]
    public class ChartingService : IChartingService
    {
    }
}

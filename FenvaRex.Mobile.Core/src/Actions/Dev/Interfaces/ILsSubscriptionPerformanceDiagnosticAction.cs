using FenvaRex.Domain.Models.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Dev.Interfaces
{
    /// <summary>
    /// What callers of LsSubscriptionPerformanceDiagnosticAction use of it.
    /// </summary>
    public interface ILsSubscriptionPerformanceDiagnosticAction : IPerformanceDiagnosticAction<(ILSClientWrapper clientWrapper, IMarket market), bool>
    {
    }
}

using System.Collections.Generic;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Dev.Interfaces
{
    /// <summary>
    /// What callers of FetchingMarketsPerformanceDiagnosticAction use of it.
    /// </summary>
    public interface IFetchingMarketsPerformanceDiagnosticAction : IPerformanceDiagnosticAction<IList<IMarket>>
    {
    }
}

using SOLRIRO.FenvaRex.Services.Dralelia.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Dev.Interfaces
{
    /// <summary>
    /// What callers of LsConnectionPerformanceDiagnosticAction use of it.
    /// </summary>
    public interface ILsConnectionPerformanceDiagnosticAction : IPerformanceDiagnosticAction<ILSClientWrapper>
    {
    }
}

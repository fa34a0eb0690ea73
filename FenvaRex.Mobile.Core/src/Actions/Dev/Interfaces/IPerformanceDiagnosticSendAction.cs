using System.Collections.Generic;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.PresentationObjects.Dev.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Dev.Interfaces
{
    /// <summary>
    /// Sends the diagnostic's logs and step results to the support address.
    /// </summary>
    public interface IPerformanceDiagnosticSendAction
    {
        Task SendDiagnosticsResult(IList<string> logs, IEnumerable<IPerformanceDiagnosticResultPO> metrics);
    }
}

/*
 * Builds a plain-text e-mail from a diagnostic run and opens it in the device's composer for the
 * user to send.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Dev.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Dev.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using Xamarin.Essentials;

namespace FenvaRex.Mobile.Core.Actions.Dev.PerformanceDiagnostic
{
  /// <summary>
  /// E-mails the logs and each step's result to the configured performance diagnostic support
  /// address.
  /// </summary>
  public class PerformanceDiagnosticSendAction : IPerformanceDiagnosticSendAction
  {
    private readonly IConfigService _configService;

    public PerformanceDiagnosticSendAction(IConfigService configService)
    {
      _configService = configService;
    }

    /// <summary>
    /// The body is every log line followed by one "Title: Value" line per step, all joined with
    /// newlines; a Device info step that took one second becomes "Device info: 1 second".
    /// </summary>
    public Task SendDiagnosticsResult(IList<string> logs, IEnumerable<IPerformanceDiagnosticResultPO> metrics) =>
      Email.ComposeAsync(new EmailMessage
      {
        Subject = "Performance diagnostic",
        Body = string.Join("\n", logs.Concat(metrics.Select(metric => $"{metric.Title}: {metric.Value}"))),
        To = { _configService.PerformanceDiagnosticSupportEmailAddress }
      });
  }
}

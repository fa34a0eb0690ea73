using System.Net.NetworkInformation;
using FenvaRex.Mobile.Core.Actions.Dev.Base;
using FenvaRex.Mobile.Core.Actions.Dev.Interfaces;
using FenvaRex.Mobile.Core.Models.Dev;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Dev.PerformanceDiagnostic
{
  /// <summary>
  /// Reports ping timing through the diagnostics screen using the injected ping and config
  /// services.
  /// </summary>
  public class PingPerformanceDiagnosticAction : PerformanceDiagnosticActionBase, IPingPerformanceDiagnosticAction
  {
    /// <summary>
    /// A fixed public address.
    /// </summary>
    private const string GoogleAddress = "https://google.com";
    private readonly IConfigService _configService;
    private readonly IPingService _pingService;

    public PingPerformanceDiagnosticAction(IConfigService configService, IPingService pingService)
    {
      _configService = configService;
      _pingService = pingService;
    }

    public override string Title { get; } = "Ping";
  }
}

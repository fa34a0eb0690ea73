using System;
using System.Net.NetworkInformation;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Config;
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

    /// <summary>
    /// Pings the configured API server (not the fixed public address) and logs the round trip
    /// (zero both for no reply and for a reply under the timer's resolution).
    /// </summary>
    protected override async Task<Measurement<bool>> InternalExecuteActionMethod(CancellationToken cancellationToken)
    {
      var server = new Uri(_configService[ConfigKeys.Urls.CiApi]);
      var roundTrip = await _pingService.Ping(server);
      Log($"Ping {server.Host}: {roundTrip}");
      return true;
    }
  }
}

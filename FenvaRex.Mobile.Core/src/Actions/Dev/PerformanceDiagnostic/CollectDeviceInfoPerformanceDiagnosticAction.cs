/*
 * Diagnostic step that logs the device's manufacturer, model, platform and OS version in one line
 * and reports success; the base class times it and adds the Device info row.
 */
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Dev.Base;
using FenvaRex.Mobile.Core.Actions.Dev.Interfaces;
using FenvaRex.Mobile.Core.Models.Dev;
using FenvaRex.Mobile.Core.Services.Device.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Dev.PerformanceDiagnostic
{
  /// <summary>
  /// Logs the device the diagnostic runs on, so the sent results tell which device they are from.
  /// </summary>
  public class CollectDeviceInfoPerformanceDiagnosticAction : PerformanceDiagnosticActionBase, ICollectDeviceInfoPerformanceDiagnosticAction
  {
    private readonly IDeviceInfoService _deviceInfoService;

    public CollectDeviceInfoPerformanceDiagnosticAction(IDeviceInfoService deviceInfoService)
    {
      _deviceInfoService = deviceInfoService;
    }

    public override string Title { get; } = "Device info";

    protected override Task<Measurement<bool>> InternalExecuteActionMethod(CancellationToken cancellationToken)
    {
      // Read from the device info service on each run; nothing is cached here.
      Log($"Device: {_deviceInfoService.Manufacturer} {_deviceInfoService.Model}, {_deviceInfoService.Platform} {_deviceInfoService.OSVersionNumber}");
      // Success is fixed, so a failure only surfaces as an exception, which the base class turns
      // into a null measurement.
      return Task.FromResult<Measurement<bool>>(true);
    }
  }
}

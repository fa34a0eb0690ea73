/*
 * Measures establishing a connection through a new client wrapper built from the configuration
 * service and the credentials holder. Each execution creates a new wrapper, connection info and
 * auto-reconnect listener, then awaits the listener's connection check. The result is always the
 * new wrapper, whether or not the check passed. The connection state is carried in the
 * measurement's time span instead.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.Actions.Dev.Base;
using FenvaRex.Mobile.Core.Actions.Dev.Interfaces;
using FenvaRex.Mobile.Core.Models.Dev;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using Dralelia.DotNetStandard.Client;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Services.Dralelia;
using SOLRIRO.FenvaRex.Services.Dralelia.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Dev.PerformanceDiagnostic
{
  public class LsConnectionPerformanceDiagnosticAction : PerformanceDiagnosticActionBase<ILSClientWrapper>, ILsConnectionPerformanceDiagnosticAction
  {
    private readonly IConfigService _configService;
    private readonly ICredentialsHolder _credentialsHolder;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public LsConnectionPerformanceDiagnosticAction(IConfigService configService, ICredentialsHolder credentialsHolder)
    {
      _configService=configService;
          _credentialsHolder=credentialsHolder;
    }

    public override string Title
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return $"Establish LS connection for n timestamp";
      }
    }

      protected override async Task<Measurement<ILSClientWrapper>> InternalExecuteActionMethod(
          CancellationToken cancellationToken)
    {
      // Built on each run, so nothing is shared with earlier runs, and the caller receives this
      // instance as the result.
      var clientWrapper = new LSClientWrapper(_configService, _credentialsHolder);
      var connectionInfo = new ConnectionInfo();
          var autoReconnectConnectionListener=new AutoReconnectConnectionListener(clientWrapper, connectionInfo);
          var isConnected = await autoReconnectConnectionListener.IsConnected();
      // A passing check maps to TimeSpan.Zero and a failing one to TimeSpan.MaxValue; the wrapper
      // is returned in both cases.
      return new Measurement<ILSClientWrapper>(isConnected? TimeSpan.Zero: TimeSpan.MaxValue, clientWrapper);
    }
  }
}

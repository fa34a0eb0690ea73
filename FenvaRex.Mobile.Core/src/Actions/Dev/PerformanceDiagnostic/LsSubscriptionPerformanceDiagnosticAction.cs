/*
 * Turns a streamed price update into the end of a timed measurement. Every price DTO is routed to
 * OnMarketUpdateReceived. On the first call it completes the shared completion source with a
 * successful measurement, then invalidates the subscription's prices table. Both of those fields
 * are read there, so they must be assigned before any update arrives.
 */
using System;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Dev.Base;
using FenvaRex.Mobile.Core.Actions.Dev.Interfaces;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Models.Dev;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Factories.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Dev.PerformanceDiagnostic
{
  /// <summary>
  /// Times how long a Dralelia price subscription takes to deliver its first update for one
  /// market; the measurement completes once and then stops listening.
  /// </summary>
  public partial class LsSubscriptionPerformanceDiagnosticAction
    : PerformanceDiagnosticActionBase<(ILSClientWrapper clientWrapper, IMarket market), bool>, ILsSubscriptionPerformanceDiagnosticAction
  {
    private readonly IPriceLsTableSubscriptionDataFactory _priceLsTableSubscriptionDataFactory;

    private TaskCompletionSource<Measurement<bool>> _taskCompletionSource;
    private IPriceLsTableSubscriptionData _lsTablesSubscriptionData;
    private ILSClientWrapper _clientWrapper;
    private bool _marketUpdateReceived;

    public LsSubscriptionPerformanceDiagnosticAction(IPriceLsTableSubscriptionDataFactory priceLsTableSubscriptionDataFactory)
    {
      _priceLsTableSubscriptionDataFactory = priceLsTableSubscriptionDataFactory;
    }

    public override string Title { get; } = "LS Subscription";
    
    private async void OnMarketUpdateReceived()
    {
      if (_marketUpdateReceived)
      {
        return;
      }

      // Set before the delay, so updates that arrive during the 250 ms wait also return early;
      // without this, SetResult would run twice and throw.
      _marketUpdateReceived = true;
      
      await Task.Delay(TimeSpan.FromMilliseconds(250));
      
      _taskCompletionSource.SetResult(new Measurement<bool>(true, _taskCompletionSource.Task.TimeElapsed()));
      
      // Runs only after the result has been set, so the measurement is already complete when the
      // prices table is invalidated.
      _lsTablesSubscriptionData.PricesTable.Invalidate();
    }
    
    private void OnPriceUpdated(PriceDTO dto)
    {
      // The DTO's contents are ignored; any price update counts as the market update.
      OnMarketUpdateReceived();
    }
  }
}

/*
 * Measures how long the price server takes to deliver a first update for a market. Price
 * subscription data bound to OnPriceUpdated is subscribed on the passed client, then the method
 * awaits a completion source that the update handler or cancellation finishes. Whatever the
 * outcome, updates stop, the table is unsubscribed and the connection is closed, so the client is
 * not reusable after this step.
 */
using System.Threading;
using System.Threading.Tasks;
using Dralelia.DotNetStandard.Client;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Models.Dev;
using SOLRIRO.FenvaRex.Services.Dralelia.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Dev.PerformanceDiagnostic
{
  public partial class LsSubscriptionPerformanceDiagnosticAction
  {
    /// <summary>
    /// Subscribes the market's prices on the given client and waits for the first update
    /// (OnMarketUpdateReceived completes the measurement); then the table is unsubscribed and the
    /// diagnostic's client closed.
    /// </summary>
    protected override async Task<Measurement<bool>> InternalExecuteActionMethod(
      (ILSClientWrapper clientWrapper, IMarket market) parameter, CancellationToken cancellationToken)
    {
      _clientWrapper = parameter.clientWrapper;
      _marketUpdateReceived = false;
      // A fresh source for each run; asynchronous continuations keep the awaiting code off the
      // thread that completes the source.
      _taskCompletionSource = new TaskCompletionSource<Measurement<bool>>(TaskCreationOptions.RunContinuationsAsynchronously);
      _taskCompletionSource.Task.TimeElapsed();
      _lsTablesSubscriptionData = _priceLsTableSubscriptionDataFactory.Create(parameter.market.Id, OnPriceUpdated);

      _lsTablesSubscriptionData.UpdatesListener.StartUpdates();
      var subscribedTableKey = await _clientWrapper.SubscribeTable(
        new SimpleTableInfo(_lsTablesSubscriptionData.GroupName, _lsTablesSubscriptionData.Mode, _lsTablesSubscriptionData.Schema, _lsTablesSubscriptionData.IsSnapshotRequired)
        {
          DataAdapter = _lsTablesSubscriptionData.DataAdapter
        },
        _lsTablesSubscriptionData.UpdatesListener,
        _lsTablesSubscriptionData.CommandLogic);
      // The same key is stored on both the subscription data and the prices table.
      _lsTablesSubscriptionData.SubscribedKey = _lsTablesSubscriptionData.PricesTable.ActiveSubscription = subscribedTableKey;

      try
      {
        // Cancellation cancels the source, so the await throws and the finally block still cleans
        // up.
        using (cancellationToken.Register(() => _taskCompletionSource.TrySetCanceled()))
        {
          return await _taskCompletionSource.Task;
        }
      }
      finally
      {
        _lsTablesSubscriptionData.UpdatesListener.StopUpdates();
        await _clientWrapper.UnsubscribeTable(subscribedTableKey);
        await _clientWrapper.CloseConnection(true);
      }
    }
  }
}

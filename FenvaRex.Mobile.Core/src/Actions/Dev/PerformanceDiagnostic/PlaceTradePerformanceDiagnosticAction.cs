/*
 * Measures a market buy on a given market. InternalExecuteActionMethod first asks the streaming
 * clients holder for a client subscribed to the market's id and keeps it in a field. If the market
 * has no price yet, it waits for the market's ValueChanged event. It then builds a trade request
 * and sends it to the DMA or the standard trade repository. The measurement succeeds when a trade
 * comes back, and Dispose releases the stored client.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Actions.Dev.Base;
using FenvaRex.Mobile.Core.Actions.Dev.Interfaces;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Models.Dev;
using SOLRIRO.FenvaRex.Services.Dralelia.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Dev.PerformanceDiagnostic
{
  public sealed class PlaceTradePerformanceDiagnosticAction : PerformanceDiagnosticActionBase<IMarket, bool>, IPlaceTradePerformanceDiagnosticAction, IDisposable
  {
    private readonly ITradeRequestFactory _tradeRequestFactory;
    private readonly ITradeRepository _tradeRepository;
    private readonly IStreamingClientsHolder _streamingClientsHolder;
    private readonly IDMATradeRepository _dmaTradeRepository;
    /// <summary>
    /// Replaced on each InitializeDralelia call; only the latest client is disposed by
    /// Dispose.
    /// </summary>
    private IStreamingClient _streamingClient;

    public override string Title { get; } = "Place Trade";

    public PlaceTradePerformanceDiagnosticAction(ITradeRequestFactory tradeRequestFactory,
                                                 ITradeRepository tradeRepository,
                                                 IStreamingClientsHolder streamingClientsHolder,
                                                 IDMATradeRepository dmaTradeRepository)
    {
      _tradeRequestFactory = tradeRequestFactory;
      _tradeRepository = tradeRepository;
      _streamingClientsHolder = streamingClientsHolder;
      _dmaTradeRepository = dmaTradeRepository;
    }

    public void Dispose()
    {
      // Null when InitializeDralelia was never called.
      _streamingClient?.Dispose();
    }

    /// <summary>
    /// Opens its own streaming client on the market, waits while the market has no price for its first streamed one and
    /// buys the market's minimum quantity at market; a DMA market trades through the DMA repository.
    /// </summary>
    protected override async Task<Measurement<bool>> InternalExecuteActionMethod(IMarket market, CancellationToken cancellationToken)
    {
      // Runs on every execution, before the price check, so the subscription exists while the
      // action waits for a price.
      InitializeDralelia(market);
      if (!market.HasPrice)
      {
        await WaitForPriceUpdate(market);
      }
      // Quantity falls back to 1 when WebMinSize is null, so a null minimum gives a one-unit buy.
      var tradeRequest = _tradeRequestFactory.Create(market, Direction.Buy, market.WebMinSize ?? 1, PositionMethod.LongOrShortOnly, null, null, null, false);
      // Neither repository call receives the cancellation token, so cancelling cannot reach a
      // trade that is already being placed.
      var trade = market.IsDMA
        ? await _dmaTradeRepository.PlaceTrade(tradeRequest)
        : await _tradeRepository.PlaceTrade(tradeRequest);
      // A null trade becomes false, and the bool is converted implicitly to Measurement<bool>.
      return trade != null;
    }

    private async Task WaitForPriceUpdate(IMarket market)
    {
      var tcs = new TaskCompletionSource<bool>();

      // TrySetResult tolerates further notifications that arrive before the handler is detached.
      void OnPriceChanged(object o, Domain.ChangesNotifications.PriceChange priceChange)
      {
        tcs.TrySetResult(true);
      }

      market.ValueChanged += OnPriceChanged;

      // No timeout or cancellation: this await lasts until the market raises ValueChanged.
      await tcs.Task;

      // Detached after the first change, so repeated runs do not pile up handlers on the market.
      market.ValueChanged -= OnPriceChanged;
    }
    
    private void InitializeDralelia(IMarket market)
    {
      // This action owns the returned client and releases it in Dispose.
      _streamingClient = _streamingClientsHolder.CreateClientSubscribedToMarket(market.Id);
    }
  }
}

/*
 * Fetches a small list of trending markets as a diagnostic step. One constant limit feeds both the
 * repository request and the title, so changing it keeps the displayed label in step with what is
 * requested. The result is the list the repository returned. It is marked successful whenever the
 * request completes and the list is non-empty. A thrown exception, including the one from an empty
 * list, ends the step without a measurement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.Actions.Dev.Base;
using FenvaRex.Mobile.Core.Actions.Dev.Interfaces;
using FenvaRex.Mobile.Core.Models.Dev;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Dev.PerformanceDiagnostic
{
  public class FetchingMarketsPerformanceDiagnosticAction : PerformanceDiagnosticActionBase<IList<IMarket>>, IFetchingMarketsPerformanceDiagnosticAction
  {
      /// <summary>
      /// Shared by the request and the title; at 3 the title reads "Trending markets, limit 3".
      /// </summary>
      private const int NumberOfMarketsToFetch = 3;
      private readonly IMarketsRepository _marketsRepository;
      private readonly IInterestingItemsRepository _interestingItemsRepository;

      [MethodImpl(MethodImplOptions.NoInlining)]
    public FetchingMarketsPerformanceDiagnosticAction(IMarketsRepository marketsRepository,
        IInterestingItemsRepository interestingItemsRepository)
    {
      _marketsRepository=marketsRepository;
      _interestingItemsRepository=interestingItemsRepository;
    }

    public override string Title
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return $"Trending markets, limit {NumberOfMarketsToFetch}";
      }
    }

      protected override async Task<Measurement<IList<IMarket>>> InternalExecuteActionMethod(CancellationToken cancellationToken)
      {
          // The cancellation token goes with the request, so cancelling the diagnostic also
          // cancels the market request.
          var markets = await _marketsRepository.GetPopularMarkets(NumberOfMarketsToFetch, cancellationToken);

          // First throws when the list is empty, so an empty trending list fails the diagnostic
          // instead of returning an empty result.
          var firstMarketId = markets.GetMarkets().First().Id;

          // Success is fixed to true because reaching this line already means the request returned
          // at least one market.
          return new Measurement<IList<IMarket>> { IsSuccessful = true, Result = markets.GetMarkets() };
      }
    
  }
}

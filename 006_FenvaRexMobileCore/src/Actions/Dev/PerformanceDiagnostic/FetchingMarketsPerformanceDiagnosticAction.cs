using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.SearchCriteria;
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
      /// Caps the trending markets request at three, and the same value appears in the title so the
      /// label matches what is fetched.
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
          // The criteria carry the current UTC time and the cancellation token, so cancelling the
          // diagnostic also cancels the market request.
          var markets = await _marketsRepository.GetMarketsAsync(new MarketsCriteria(NumberOfMarketsToFetch, DateTimeOffset.UtcNow, cancellationToken));

          // First throws when MarketsToDisplay is empty, so an empty trending list fails the
          // diagnostic instead of returning an empty result.
          var firstMarketId = markets.MarketsToDisplay.First().MarketId;
          // Registering the click runs after the fetch completes, so the measured work covers both
          // calls in sequence.
          await _interestingItemsRepository.WatchlistClickedAsync(firstMarketId);

          // The returned list is the one from the repository result, not a copy.
          return markets.MarketsToDisplay;
      }
    
  }
}
